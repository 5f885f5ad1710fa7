/*
 * Keeps an XML document in three linked forms: an XmlDocument tree, a cached text string, and a
 * tree of ElementInfo objects rooted at documentElementInfo that is built lazily. CreateElement,
 * InsertElement, RemoveElement and MoveElement edit the XmlDocument, and its Changed event reaches
 * outputDocument_Changed. That handler refreshes the text and copies removed and added elements
 * into the ElementInfo tree. While creatingElement or movingNode is set, the handler skips its
 * work because the calling method updates the tree itself. The formatting flag stops formatter
 * passes from starting again, and Text, Load and the constructor each replace the document and
 * reattach the handler.
 */
using System;
using System.Collections.Generic;
using ASPhere.Xml;
using ASPhere.Collections;
using System.IO;
using ASPhere.Changeable;

namespace ASPhere.DocumentFiles
{
	public class XmlDocumentFile : DocumentFile
	{
		/// <summary>
		/// Default content: an XML declaration and an empty root element, loaded by the
		/// parameterless constructor and returned as OriginalText.
		/// </summary>
		private const string ORIGINAL_TEXT = "<?xml version=\"1.0\" " + "encoding=\"utf-8\"?>\r\n<root/>";

		protected XmlDocument outputDocument;

		private XmlFormatter xmlFormatter;

		/// <summary>
		/// Stays false until Parse builds the ElementInfo tree, and is reset whenever the document
		/// is replaced, so the next DocumentElementInfo read rebuilds the tree.
		/// </summary>
		protected bool isParsed = false;

		/// <summary>
		/// True while the formatter runs, so TryFormatNode and TryFormatNodes do not start another
		/// pass from the change events that formatting raises.
		/// </summary>
		private bool formatting = false;

		/// <summary>
		/// Holds the removed element's index in its parent's Children only while RemoveElement
		/// removes it, so change listeners can read it at that moment; -1 at all other times.
		/// </summary>
		private int removedElementIndex = -1;

		protected bool movingNode = false;

		protected bool creatingElement = false;

		protected ElementInfo documentElementInfo;

		protected string text = "";

		private DocumentChangeParser changeParser;
		
		public override string Text
		{
			get { return text; }
			set 
			{ 
				// The field is assigned before the null check, so null clears the text but keeps
				// the current document and tree.
				this.text = value;
                if (value == null)
                    return;

                // The replaced document gets its own Changed handler. The tree is dropped, so the
                // next DocumentElementInfo read calls Parse, which builds it anew.
                outputDocument = XmlDocument.LoadXml(value);
				outputDocument.Changed += new EventHandler<ChangeEventArgs>
					(outputDocument_Changed);
				IsSaved = true;
				isParsed = false;
				documentElementInfo = null;

                OnChanged(new ChangeEventArgs());
			}
		}

		public override string OriginalText { get { return ORIGINAL_TEXT; } }
		
		public bool MovingNode { get { return movingNode; } }

		public XmlFormatter Formatter { get { return xmlFormatter; } 
			set { this.xmlFormatter = value; } }

		public ElementInfo DocumentElementInfo
		{
			get 
			{
				if (!isParsed)
					Parse();

				return documentElementInfo; 
			}
		}
		
		public int RemovedElementIndex { get { return removedElementIndex; } }

		public XmlDocument OutputDocument
        {
            get
            {
                return outputDocument;
            }
        }
		
		public DocumentChangeParser ChangeParser
		{ 
			get { return changeParser; } set { changeParser = value; }
		}

		public XmlDocumentFile() 
		{ 
			outputDocument = XmlDocument.LoadXml(OriginalText);
			outputDocument.Changed += new EventHandler<ChangeEventArgs>
				(outputDocument_Changed);
			IsSaved = true;
		}

		public override void Load(string file)
		{
			outputDocument = ASPhere.Xml.XmlDocument.Load(file);
			outputDocument.Changed += new EventHandler<ChangeEventArgs>
				(outputDocument_Changed);
			isParsed = false;
			documentElementInfo = null;
			// The text is serialized from the loaded document rather than read from the file, so
			// it matches what ToString produces after later edits.
			this.text = this.outputDocument.ToString();
			Path = file;

			OnChanged (new ChangeEventArgs ());
			this.OnDocumentLoaded (new EventArgs());
			// IsSaved is set after both events fire, so the file counts as saved once loading
			// completes.
			IsSaved = true;
		}
		
		public override void Save (string file, bool userAction) 
        {
            // Reformatting happens only on a user-initiated save, only with a formatter set, and
            // only when the ReformatOnSave setting is on.
            if (userAction && xmlFormatter != null 
			    && XmlSettings.Instance.GetBoolValue("ReformatOnSave"))
            {
                Reformat ();
                OnChanged(new ChangeEventArgs ()); 
                //if the changes in the Document Branch are not immediately
                //committed then these changes won't be saved with user's code
            }

            string textToSave = outputDocument.ToString();
			DocumentFileSavingEventArgs e = 
				new DocumentFileSavingEventArgs(textToSave);
			// Handlers may replace e.TextToSave, and the replaced value is what gets written.
			this.OnDocumentFileSaving (e);

            FileStream stream = null;
            try
            {
				this.saving = true;
                // FileMode.Create overwrites any existing file at this path.
                stream = new FileStream(file, FileMode.Create);
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(e.TextToSave);
                writer.Close();

				this.OnDocumentFileSaved (new EventArgs());
            }
            catch (Exception exception)
            {
				this.saving = false;
                throw exception;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // These updates run only after the write succeeds, because an exception leaves the
            // method through the catch.
            Path = file;
            FileSystemReportsChange = false;
            IsSaved = true;
        }

        public IList<ElementInfo> CreateElement(string path)
        {
            return CreateElement(path, null);
        }

        /// <summary>
        /// Sets creatingElement so outputDocument_Changed ignores the insertions, because
        /// CreateElementInternal adds the matching ElementInfos itself. It then refreshes the text
        /// and raises one Changed event. The returned list is empty when the tree has not been
        /// parsed.
        /// </summary>
        public IList<ElementInfo> CreateElement(string path, ElementInfo
			selectedElement)
        {
            creatingElement = true;
            List<ElementInfo> created =
                CreateElementInternal(path, selectedElement);
            creatingElement = false;
			
			this.text = this.outputDocument.ToString();
			this.OnChanged (new ChangeEventArgs ());
            return created;
        }

        /// <summary>
        /// This method allows support for creating the same element
        /// even if it exists, for cases like roll-back.
        /// </summary>
        protected virtual List<ElementInfo> CreateElementInternal(string path, 
			ElementInfo selectedElement) 
		{
			List<ElementInfo> createdElements = new List<ElementInfo>();
			List<XmlNode> created = new List<XmlNode>();

			Xml.IChildNodesParent parentNode = outputDocument;
			int i = 0;

			// Each path segment is searched among the current parent's children. An existing
			// segment is descended into, but the last segment is always inserted, even if it
			// exists. For "root\item" on the default document, "root" matches and i becomes 1,
			// which equals Length-1, so "item" is inserted under root. A one-segment path naming
			// an existing top-level element creates nothing.
			string[] elements = path.Split('\\');
			
			while (i < elements.Length) 
			{ 
				bool elementExists = false;
				string nodeName = elements[i]; 
				Xml.XmlElement element;

				foreach (XmlNode node in parentNode)
				{
					element = node as Xml.XmlElement;
					if (element != null && element.Name == nodeName)
					{
						elementExists = true;
						i++;
						parentNode = element;
						break;
					}
				}

				//If such a node exists already, we don't need to create another
				if (elementExists && i != elements.Length - 1)
					continue;

				// When the segment was matched, i has already moved past it, so this inserts the
				// next segment under the matched element.
				element = parentNode.InsertElement(elements[i]);
				created.Add(element);
				// ElementInfos are built only once the tree exists. Otherwise Parse builds them
				// later from the document.
				if (isParsed)
				{
					ElementInfo parent = FindElementInfo(documentElementInfo,
						parentNode);
					createdElements.AddRange(CreateElementInfo(element, parent));
				}

				i++;
				parentNode = element;
			}

			if (created.Count > 0)
			{
				// Only the first created node is formatted; it is the topmost one, and every later
				// node is its descendant.
				TryFormatNode(created[0]);
			}

			return createdElements;
		}

		/// <summary>
		/// The index counts element children only, and the loop turns it into a position among all
		/// child nodes. For children [text, A, text, B] and index 1, actualIndex reaches 3, so the
		/// element goes just before B.
		/// </summary>
		public void InsertElement(ElementInfo infoToInsert, int index)
		{
			int actualIndex = 0;
			int i = 0;
			foreach (XmlNode node in infoToInsert.Parent.OutputElement.ChildNodes)
			{
				if (node is XmlElement)
				{
					if (i >= index)
						break;
					
					i++;
				}
				actualIndex++;
			}

			infoToInsert.Parent.OutputElement.ChildNodes.Insert(actualIndex, 
				infoToInsert.OutputElement);
			TryFormatNode(infoToInsert.OutputElement);
			
			// The movement in the output document will be reflected to the
            // ASPheric document by the handler for outputDocument.
		}
		
		public void RemoveElement(ElementInfo infoToRemove)
		{
			if (infoToRemove.Parent == null)
				return;
				
			XmlElement parent = infoToRemove.Parent.OutputElement;
			// The position is taken before removal. Removing the element does not shift earlier
			// nodes, so position - 1 still points to the preceding text node afterwards.
			int position = infoToRemove.OutputElement.Position;
			bool removeText = parent.ChildNodes.Count > 1 && 
				position > 0 && parent.ChildNodes[position - 1] 
					is XmlTextNode;

			// When a text node precedes the element, change events are held during both removals
			// and resumed with true afterwards.
			if (removeText)
				parent.ChildNodes.SuppressChangeEvents();
			
			if (infoToRemove.Parent != null)
				removedElementIndex = infoToRemove.Parent.Children.IndexOf
					(infoToRemove);
			parent.ChildNodes.Remove(infoToRemove.OutputElement);

			if (removeText)
			{
				parent.ChildNodes.RemoveAt(position - 1);
				parent.ChildNodes.ResumeChangeEvents(true);
			}
			
			removedElementIndex = -1;
			
			// The movement in the output document will be reflected to the
            // ASPheric document by the handler for outputDocument.
		}

		/// <summary>
		/// Moves the element within its current parent. The root element, which has no parent, is
		/// left in place.
		/// </summary>
		public virtual void MoveElement(ElementInfo element, int newPosition)
		{
			if (element.Parent != null)
				MoveElement(element, element.Parent, newPosition);
		}
		
		public virtual  void MoveElement(ElementInfo element, ElementInfo 
			newParentElement, int newPosition)
		{
			if (element.Parent == null)
				return;

			movingNode = true;
            // Remove Nodes - get text just before the value, if any.

			XmlTextNode textBeforeElm = null;
			int position = element.OutputElement.Position;
			// The same-parent path is taken only when the element stays under its parent and
			// either the target is the last slot or the element is already last. Every other move,
			// including moves within one parent, uses the other path.
			bool sameParent = element.Parent == newParentElement && 
				(newPosition == element.Parent.Children.Count - 1 || element
				== element.Parent.Children[element.Parent.Children.Count - 1]);

			// The same-parent path carries the text node before the element, while the other path
			// carries the text node after it.
			if (sameParent)
			{
				// Remove from old position
				if (position > 0 && element.Parent.OutputElement.ChildNodes
						[position - 1] is XmlTextNode)
					textBeforeElm = 
						element.Parent.OutputElement.ChildNodes[position - 1]
							as XmlTextNode;	
			}
			else if (position < element.Parent.OutputElement.ChildNodes.Count - 1 
				&& element.Parent.OutputElement.ChildNodes[position + 1] is 
					XmlTextNode)
				textBeforeElm = 
					element.Parent.OutputElement.ChildNodes
						[element.OutputElement.Position + 1] as XmlTextNode;
			
			if (textBeforeElm != null)
			{
				element.Parent.OutputElement.ChildNodes.SuppressChangeEvents();
				element.Parent.OutputElement.ChildNodes.Remove(textBeforeElm);
			}
			element.Parent.OutputElement.ChildNodes.Remove(element.OutputElement);
			if (textBeforeElm != null)
			{
				element.Parent.OutputElement.ChildNodes.ResumeChangeEvents(true);
			}
			
			// Insert Content

			int newLogicalPosition = 0;
			int logicalPosition = 0;

			// newPosition counts element children only. On the other path, newLogicalPosition
			// counts every node before the target element. On the same-parent path, it is the slot
			// just after the last element passed.
			foreach (XmlNode node in newParentElement.OutputElement.ChildNodes)
			{
				if (node is XmlElement)
				{
					if (logicalPosition >= newPosition)
						break;
					
					if (sameParent)
						newLogicalPosition = node.Position + 1;

					logicalPosition++;
				}

				if (!sameParent)
					newLogicalPosition++;
			}
			
			if (!sameParent)
			{
				newParentElement.OutputElement.ChildNodes.Insert(newLogicalPosition,
					element.OutputElement);

				if (textBeforeElm != null)
				{
					newLogicalPosition++;
					newParentElement.OutputElement.ChildNodes.SuppressChangeEvents();
					newParentElement.OutputElement.ChildNodes.Insert(newLogicalPosition,
						textBeforeElm);
				}
			}
			else 
			{
				// Text goes first and then the element. For children [t0, A, t1, B, t2, C], moving
				// C to 1 removes t2 and C, sets newLogicalPosition to A.Position+1 = 2, and yields
				// [t0, A, t2, C, t1, B].
				if (textBeforeElm != null)
				{
					newParentElement.OutputElement.ChildNodes.SuppressChangeEvents();
					newParentElement.OutputElement.ChildNodes.
						Insert(newLogicalPosition, textBeforeElm);
					newLogicalPosition++;
				}
				newParentElement.OutputElement.ChildNodes.
					Insert(newLogicalPosition, element.OutputElement);
			}

			TryFormatNode(element.OutputElement);
			if (textBeforeElm != null)
			{
				newParentElement.OutputElement.ChildNodes.
					ResumeChangeEvents (true);
			}

			// Update ElementInfo structure

			ElementInfo oldElementParent = element.Parent;
			int oldPosition = element.Parent.Children.IndexOf(element);

			// Children events are suppressed without raising anything on resume, because the
			// single ElementMovedEventArgs below reports the whole move.
			oldElementParent.Children.SuppressChangeEvents(false);
			if (oldElementParent != newParentElement)
				newParentElement.Children.SuppressChangeEvents(false);
			element.Parent.Children.Remove(element);
			element.Parent = newParentElement;

			// Math.Min keeps the index in range when newPosition is beyond the new parent's child
			// count.
			newParentElement.Children.Insert(Math.Min(newPosition, 
				newParentElement.Children.Count), element);

            //Save Changes
			this.text = this.outputDocument.ToString();
			this.OnChanged (new ElementMovedEventArgs(element, oldElementParent, 
				newParentElement, oldPosition, newPosition));

			oldElementParent.Children.ResumeChangeEvents(false);
			if (oldElementParent != newParentElement)
				newParentElement.Children.ResumeChangeEvents(false);
			movingNode = false;
		}
		
		/// <summary>
		/// Returns null until the tree is parsed. If FindNodeByPosition returns two nodes, Node1 is
		/// preferred when both are elements.
		/// </summary>
		public ElementInfo FindElementByPosition (int position)
		{
			if (!isParsed)
				return null;

			XmlDocument.FoundNodes nodes = outputDocument.FindNodeByPosition(position);
			XmlNode found = null;

			if (nodes.Node1 is XmlElement)
				found = nodes.Node1;
			else if (nodes.Node2 is XmlElement)
				found = nodes.Node2;

			if (found is XmlElement && isParsed)
			{
				return FindElementInfo (documentElementInfo, 
					found as XmlElement);
			}

			return null;
		}

		public void Reformat()
		{
			if (xmlFormatter != null)
			{
				formatting = true;
				// The top-level nodes are copied first, so enumeration is not disturbed if
				// formatting changes the document's child list.
				List<XmlNode> nodes = 
					new List<XmlNode> (outputDocument.ChildNodes);
				foreach (XmlNode node in nodes)
				{
					xmlFormatter.FormatNode(node);
				}
				formatting = false;
			}
        }

		private void outputDocument_Changed(object sender, ChangeEventArgs e)
		{
			// CreateElement and MoveElement keep the ElementInfo tree and the text up to date
			// themselves.
			if (creatingElement || movingNode)
				return;

			this.text = this.outputDocument.ToString();
			ItemsChangedEventArgs<XmlNode> itemsChanged = e.
				GetChangedItems<XmlNode> ();
			if (itemsChanged != null)
			{
				#region Removed items

				if (itemsChanged.RemovedItems != null)
				{
					foreach (XmlNode removedNode in itemsChanged.RemovedItems) 
					{
						if (removedNode is XmlElement)
						{
							// Finds nothing when the tree has not been parsed, so removals are
							// then ignored.
							ElementInfo info = FindElementInfo (documentElementInfo,
								(XmlElement)removedNode);
							if (info != null)
							{
								if (info.Parent != null)
								{
									info.Parent.Children.Remove(info);
									// info.Parent.Children.OnItemRemoved is
									//  called to generate a change event.
								}
								else
								{
									// The root element has no parent. Its removal is reported as
									// the removal of documentElementInfo, and the tree is then
									// dropped.
									OnChanged (new ChildItemsChangeEventArgs<ElementInfo>(this, 
										new ItemsChangedEventArgs<ElementInfo>(null, 
										new List<ElementInfo> (new ElementInfo[] {
											documentElementInfo}))
										, 0));
									// Rule: No document element should be
									// removed.

									documentElementInfo = null;
								} // else
							} // if
						} // if
					} // foreach
				} // if

				#endregion

				#region Added Items

				if (itemsChanged.AddedItems != null)
				{
					bool areParentsReadded = false;

					foreach (XmlNode addedNode in itemsChanged.AddedItems)
					{
						if (addedNode is XmlElement)
						{
							// A null root means the tree was never parsed or its root was removed.
							// The whole tree is then rebuilt once after the loop, instead of
							// adding one element at a time.
							if (documentElementInfo != null)
							{
								ElementInfo parentInfo = FindElementInfo
									(documentElementInfo, addedNode.
										Parent as Xml.XmlElement);

								if (parentInfo != null)
								{
									XmlElement addedElm = (XmlElement)addedNode;
									// GetElementPosition gives the insertion index, so the
									// ElementInfo lands in the same slot among its siblings as the
									// element does among its own.
									CreateElementInfo(
										addedElm, parentInfo, 
										addedElm.GetElementPosition());
								}
							}
							else
								areParentsReadded = true;
						}
						
					} // foreach

					// If one of the added items was a parent of the document 
					// element, it means it was readded, hence the element
					// information tree is built again from the document.
					if(areParentsReadded)
					{
						Parse();
						OnChanged(new ChildItemsChangeEventArgs<ElementInfo>
							(this, new ItemsChangedEventArgs<ElementInfo>
							(new List<ElementInfo>(new ElementInfo[] 
							{ documentElementInfo }), null), 0));
					}

					// Added nodes are not formatted while the change parser is parsing.
					if (changeParser == null || !changeParser.Parsing)
						TryFormatNodes(itemsChanged.AddedItems);

				} // if

				#endregion
				

            } // if
			// With no tree, listeners still get a plain Changed event for the edit.
			if (documentElementInfo == null)
           		OnChanged (new ChangeEventArgs());
		}

		/// <summary>
		/// Subscribed only to the root ElementInfo, so changes anywhere in the tree are raised as
		/// changes of this file.
		/// </summary>
		private void documentElementInfo_Changed(object sender, ChangeEventArgs e)
		{
			// no matter the changes, report it upward
			OnChanged (e);
		}

        protected void TryFormatNodes(ICollection<XmlNode> nodes)
        {
            if (xmlFormatter != null && !formatting && xmlFormatter.Enabled)
            {
                formatting = true; //just to prevent recursive formatting

                foreach (XmlNode addedNode in nodes)
                {
                    xmlFormatter.FormatNode(addedNode);
                }

                formatting = false;
				
				// The formatter's edits still reach outputDocument_Changed, but the text is
				// refreshed here so it covers every formatting change.
				this.text = this.outputDocument.ToString();
			}
        }

        protected void TryFormatNode(XmlNode node)
        {
            if (xmlFormatter != null && !formatting && xmlFormatter.Enabled)
            {
                formatting = true; //just to prevent recursive formatting

				xmlFormatter.FormatNode(node);

                formatting = false;
				
				this.text = this.outputDocument.ToString();
			}
        }

		private void Parse()
		{
			// documentElementInfo is null at this point, so the first ElementInfo built, the one
			// for the document element, becomes the root.
			CreateElementInfo (outputDocument.DocumentElement, null);
			if (documentElementInfo != null)
				documentElementInfo.Changed += new
					EventHandler<ChangeEventArgs>
						(documentElementInfo_Changed);


			isParsed = true;
		}
		
		/// <summary>
		/// Factory that subclasses override to build their own ElementInfo type. Every ElementInfo
		/// in the tree is created through it.
		/// </summary>
		virtual protected ElementInfo CreateElementInfo(XmlElement el)
		{
			return new ElementInfo (el);
		}

		protected ICollection<ElementInfo> CreateElementInfo(XmlElement el, 
			ElementInfo parentInfo)
		{
			// With no parent, the index is 0. With a parent, the new info is appended after its
			// existing children.
			return CreateElementInfo(el, parentInfo, parentInfo == null ? 0 :
				parentInfo.Children.Count);
		}
			
		/// <summary>
		/// Builds the info for el and then, recursively, for its element descendants, skipping text
		/// and other nodes. The list is returned in preorder, with el first. Change events of el's
		/// Children are held while each child subtree is added.
		/// </summary>
		protected ICollection<ElementInfo> CreateElementInfo(XmlElement el,
			ElementInfo parentInfo, int index)
		{
			List<ElementInfo> createdElements = new List<ElementInfo>();
			ElementInfo elementInfo = CreateElementInfo (el);
			createdElements.Add (elementInfo);
			elementInfo.Parent = parentInfo;
			elementInfo.DocumentFile = this;
			if (parentInfo != null)
				parentInfo.Children.Insert(index, elementInfo);

			if (documentElementInfo == null)
				documentElementInfo = elementInfo;
			
			foreach (XmlNode node in el.ChildNodes)
			{
				if (node is XmlElement)
				{
					elementInfo.Children.SuppressChangeEvents();
					createdElements.AddRange(CreateElementInfo (node as XmlElement, 
						elementInfo));
					elementInfo.Children.ResumeChangeEvents(true);
				} 
			}

			return createdElements;
		}

		/// <summary>
		/// Depth-first search matching OutputElement by reference. It returns null when nothing
		/// matches or the start is null, and it visits the whole tree in the worst case.
		/// </summary>
		protected ElementInfo FindElementInfo (ElementInfo testInfo, 
			IChildNodesParent node)
		{
			if (testInfo == null)
				return null;

			if (testInfo != null && testInfo.OutputElement == node)
				return testInfo;

			foreach (ElementInfo child in testInfo.Children)
			{
				ElementInfo info = FindElementInfo (child, node);
				if (info != null)
					return info;
			}

			return null;
		}
	}
}
