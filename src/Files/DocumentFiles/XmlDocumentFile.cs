/*
 * Keeps an XML file as an output document tree plus a mirrored tree of ElementInfo objects, and
 * keeps both in step with the cached text. The info tree is built lazily by Parse on the first
 * read of DocumentElementInfo. Later edits to the output document arrive through
 * outputDocument_Changed, which refreshes the text, drops infos of removed elements, adds infos
 * for new ones and formats additions. CreateElement and MoveElement update the infos themselves,
 * so they set creatingElement or movingNode and the handler skips them once the tree exists. The
 * formatting flag stops the formatter's own edits from triggering nested formatting.
 */
using System;
using System.Collections.Generic;
using ASPhere.Xml;
using System.IO;
using ASPhere.Changeable;

namespace ASPhere.Files.DocumentFiles
{
	public class XmlDocumentFile : DocumentFile
	{
		private const string ORIGINAL_TEXT = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<root/>";
		/// <summary>
		/// The document tree is the source of the text; it is replaced on a Text set and on Load,
		/// and the change handler is attached to each new instance.
		/// </summary>
		protected XmlDocument outputDocument = null;

		private XmlFormatter xmlFormatter = null;

		/// <summary>
		/// True once the info tree has been built; cleared whenever the document is replaced.
		/// </summary>
		protected bool isParsed = false;
		protected bool isDocumentNodesParsed = false;
		protected bool isParsing = false;
		/// <summary>
		/// Set while the formatter runs, so TryFormatNode and TryFormatNodes do not start again
		/// from the change events it causes.
		/// </summary>
		private bool formatting = false;
		protected bool movingNode = false;
		protected bool creatingElement = false;

		/// <summary>
		/// Root of the info tree; the first info passed to SetElementInfoParent while this is null
		/// becomes the root.
		/// </summary>
		protected ElementInfo documentElementInfo = null;
		private DocumentChangeParser changeParser = null;

		// node types at the front of the document before element with infos created
		private List<NodeInfo> documentNodes = null;

		/// <summary>
		/// Cached serialization of outputDocument, refreshed after each edit, creation, move and
		/// formatting pass.
		/// </summary>
		protected string text = "";
		/// <summary>
		/// Setting Text reparses the value into a new output document, marks the file saved and
		/// drops the element tree, which the next read builds anew. A null value is stored, but the
		/// previous document stays in place.
		/// </summary>
		public override string Text
		{
			get {
				return text;
			}
			set {
				text = value;
				if (value == null)
					return;

				outputDocument = XmlDocument.LoadXml(value);
				outputDocument.Changed += new EventHandler<ASPhere.Changeable.ChangeEventArgs>(outputDocument_Changed);

				IsSaved = true;
				isParsed = false;
				documentElementInfo = null;

				OnChanged(new ASPhere.Changeable.ChangeEventArgs());
			}
		}

		public override string OriginalText
		{
			get
			{
				return ORIGINAL_TEXT;
			}
		}

		public bool MovingNode
		{
			get { return movingNode; }
		}

		public XmlFormatter Formatter
		{
			get { return xmlFormatter; }
			set { xmlFormatter = value; }
		}

		public ElementInfo DocumentElementInfo
		{
			get
			{
				// Lazily builds the info tree on first access and after the document was replaced.
				if (!isParsed)
					Parse();
				return documentElementInfo;
			}
		}

		/// <summary>
		/// Holds the removed info's index in its parent's children only while RemoveElement runs,
		/// so handlers fired by the removal can read it; -1 otherwise.
		/// </summary>
		private int removedElementIndex = -1;
		public int RemovedElementIndex
		{
			get { return removedElementIndex; }
		}

		public XmlDocument OutputDocument
		{
			get { return outputDocument; }
		}

		public DocumentChangeParser ChangeParser
		{
			get { return changeParser; }
			set { changeParser = value; }
		}

		public ICollection<NodeInfo> DocumentNodes
		{
			get
			{
				// The list is created empty on first access.
				if (!isDocumentNodesParsed)
					ParseDocumentNodes();
				return documentNodes;
			}
		}

		public XmlDocumentFile()
			: base()
		{
			// A new file starts from the default root document and counts as saved.
			outputDocument = XmlDocument.LoadXml(OriginalText);
			outputDocument.Changed += new EventHandler<ASPhere.Changeable.ChangeEventArgs>(outputDocument_Changed);

			IsSaved = true;
		}

		public override void Load(string file)
		{
			outputDocument = XmlDocument.Load(file);
			outputDocument.Changed += new EventHandler<ASPhere.Changeable.ChangeEventArgs>(outputDocument_Changed);
			// Both lazy trees must be rebuilt from the new document.
			isParsed = isDocumentNodesParsed = false;
			// A reload builds the tree anew, the editor's parser follows the new document, and
			// the text is set before listeners hear of the change.
			documentElementInfo = null;
			if (changeParser != null)
				changeParser.Document = outputDocument;
			text = outputDocument.ToString();
			Path = file;

			OnChanged(new ASPhere.Changeable.ChangeEventArgs());
			OnDocumentLoaded(EventArgs.Empty);

			IsSaved = true;
		}

		public override void Save(string file, bool userAction, bool backup)
		{
			// if user made save then reformat
			if (userAction && !backup && xmlFormatter != null && XmlSettings.Instance.GetBoolValue("ReformatOnSave")) {
				// Reformat reloads the text into the views.
				Reformat();
			}

			// Read after any reformat so the formatted text is what gets written.
			String textToSave = outputDocument.ToString();
			FileStream fs = null;
			try
			{
                saving = true;
				DocumentFileSavingEventArgs args = new DocumentFileSavingEventArgs(textToSave);
				// Handlers may replace args.TextToSave, and that value is written instead.
				OnDocumentFileSaving(args);

				// FileMode.Create truncates an existing file before writing.
				fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Write);
				StreamWriter sw = new StreamWriter(fs);
				sw.Write(args.TextToSave);
				sw.Close();

				// A backup writes the file but leaves the path, saved state and saved event
				// untouched.
				if (!backup)
				{
					Path = file;
					MarkOwnWrite(file);
					FileSystemReportsChange = false;
					IsSaved = true;
					OnDocumentFileSaved(EventArgs.Empty);
				}
			}
			finally
			{
                saving = false;
				if (fs != null) {
					fs.Close();
				}
			}
		}

		public virtual IList<ElementInfo> CreateElement(string path)
		{
			creatingElement = true;
			List<ElementInfo> createdElements = CreateElementInternal(path);
			creatingElement = false;
			text = outputDocument.ToString();
			OnChanged(new ASPhere.Changeable.ChangeEventArgs());
			return createdElements;
		}

		/// <summary>
		/// An existing element is followed while the part after it is not the last one. For a\b
		/// with a present, a new b is added under a even when a already has one. Each newly
		/// inserted element becomes the node for the next part.
		/// </summary>
		private List<ElementInfo> CreateElementInternal(string path)
		{
			List<ElementInfo> createdElements = new List<ElementInfo>();
			List<XmlNode> formattedElements = new List<XmlNode>();

			IChildNodesParent node = outputDocument;
			int i = 0;
			string[] parts = path.Split('\\');
			while (i < parts.Length)
			{
				bool elementExists = false;
				string part = parts[i];
				foreach (XmlNode cNode in node)
				{
					XmlElement element = cNode as XmlElement;
					if (element != null && element.Name == part)
					{
						elementExists = true;
						i++;
						node = element;
						break;
					}
				}

				if (elementExists && (i != parts.Length - 1))
				{
					continue;
				}

				XmlElement newElement = node.InsertElement(parts[i]);
				formattedElements.Add(newElement);
				// Infos are built only for a parsed tree, appended after the parent's current
				// children.
				if (isParsed) {
					ElementInfo parentElementInfo = FindElementInfo(node);
					createdElements.AddRange(CreateElementInfo(newElement, parentElementInfo, parentElementInfo == null ? 0 : parentElementInfo.Children.Count));
				}
				i++;

				node = newElement;

			}

			// reformat element
			if (formattedElements.Count > 0) {
				TryFormatNode(formattedElements[0]);
			}
			return createdElements;
		}

		public void InsertElement(ElementInfo infoToInsert, int index)
		{
			// index counts element children only; this loop turns it into a child-node position.
			// E.g. for children [text, e0, text, e1] and index 1, e0 is counted, and the loop
			// stops at e1 with position 3, so the insert goes before e1 and after its indentation.
			int position = 0;
			int elementIndex = 0;
			if (infoToInsert.Parent != null) {
				foreach (XmlNode node in infoToInsert.Parent.OutputElement.ChildNodes)
				{
					if (node is XmlElement)
					{
						if (elementIndex >= index)
							break;
						elementIndex++;
					}
					position++;
				}
				infoToInsert.Parent.OutputElement.ChildNodes.Insert(position, infoToInsert.OutputElement);
			} else {
				// Without a parent info, the element is appended at document level.
				outputDocument.ChildNodes.Add(infoToInsert.OutputElement);
			}

			TryFormatNode(infoToInsert.OutputElement);
		}

		public void RemoveElement(ElementInfo infoToRemove)
		{
			if (infoToRemove.Parent == null)
				return;

            XmlElement curParentEl = infoToRemove.Parent.OutputElement;
            int index = infoToRemove.OutputElement.Position;
            // When the element is preceded by a text node (its indentation), that node is removed
            // too, and events are held until both removals are done.
            bool removeWhitespace = curParentEl.ChildNodes.Count > 1 && index > 0 && curParentEl.ChildNodes[index - 1] is XmlTextNode;

            if (removeWhitespace)
                curParentEl.ChildNodes.SuppressChangeEvents();

			// Set before the removal so handlers running during Remove can read it.
			if (infoToRemove.Parent != null)
				removedElementIndex = infoToRemove.Parent.Children.IndexOf(infoToRemove);

            curParentEl.ChildNodes.Remove(infoToRemove.OutputElement);

            if (removeWhitespace)
            {
                // After the element at index is removed, the preceding text node is still at index
                // - 1.
                curParentEl.ChildNodes.RemoveAt(index - 1);
                curParentEl.ChildNodes.ResumeChangeEvents(true);
            }

			removedElementIndex = -1;
		}

		public virtual void MoveElement(ElementInfo element, int newPosition)
		{
			if (element.Parent != null)
				MoveElement(element, element.Parent, newPosition);
		}
		public virtual void MoveElement(ElementInfo element, ElementInfo newParentElement, int newPosition)
		{
			if (element.Parent == null)
				return;

			// While set, outputDocument_Changed ignores the node removals and inserts below once
			// the info tree exists, because the info is moved by hand at the end.
			movingNode = true;

			XmlTextNode textNode = null;

			int oldElementPosition = element.OutputElement.Position;

			// Backward means same parent and the element ends up last or is currently last. The
			// element then takes the text node before it; otherwise it takes the one after it, so
			// indentation stays between siblings.
			bool backward = element.Parent == newParentElement && (newPosition == element.Parent.Children.Count - 1 || element == element.Parent.Children[element.Parent.Children.Count - 1]);
			if (backward)
			{
				if (oldElementPosition > 0 && element.Parent.OutputElement.ChildNodes[oldElementPosition - 1] is XmlTextNode)
				{
					textNode = element.Parent.OutputElement.ChildNodes[oldElementPosition - 1] as XmlTextNode;
				}
			}
			else
			{
				if (oldElementPosition < element.Parent.OutputElement.ChildNodes.Count - 1 && element.Parent.OutputElement.ChildNodes[oldElementPosition + 1] is XmlTextNode)
				{
					textNode = element.Parent.OutputElement.ChildNodes[element.OutputElement.Position + 1] as XmlTextNode;
				}
			}

			if (textNode != null) {
				element.Parent.OutputElement.ChildNodes.SuppressChangeEvents();
				element.Parent.OutputElement.ChildNodes.Remove(textNode);
			}

			// remove element from parent node
			element.Parent.OutputElement.ChildNodes.Remove(element.OutputElement);

			if (textNode != null) {
				element.Parent.OutputElement.ChildNodes.ResumeChangeEvents(true);
			}

			int newIndex = 0;
			int elementCount = 0;

			// find new position
			foreach (XmlNode node in newParentElement.OutputElement.ChildNodes)
			{
                if(node is XmlElement)
                {
                    if (elementCount >= newPosition)
                        break;

                    if (backward)
                        newIndex = node.Position + 1;

                    elementCount++;
                }

                if(!backward)
                    newIndex++;
			}

			// insert element in parent node
			if (!backward) {
				newParentElement.OutputElement.ChildNodes.Insert(newIndex, element.OutputElement);
				if (textNode != null) {
					newIndex++;
					newParentElement.OutputElement.ChildNodes.SuppressChangeEvents();
					newParentElement.OutputElement.ChildNodes.Insert(newIndex, textNode);
				}
			} else {
				if (textNode != null)
				{
					newParentElement.OutputElement.ChildNodes.SuppressChangeEvents();
					newParentElement.OutputElement.ChildNodes.Insert(newIndex, textNode);
					newIndex++;
				}
				newParentElement.OutputElement.ChildNodes.Insert(newIndex, element.OutputElement);
			}

			// Formatting runs before the held child events are resumed, so listeners see the
			// formatted result.
			TryFormatNode(element.OutputElement);

			if (textNode != null) {
				newParentElement.OutputElement.ChildNodes.ResumeChangeEvents(true);
			}

			{
				// do this silently, no change events
				ElementInfo oldParent = element.Parent;
				{
					// The info tree is updated by hand with child-list events held. Instead of
					// those events, a single ElementMovedEventArgs carries the old and new parent
					// and positions, and the text is refreshed before it is raised.
					int oldPosition = element.Parent.Children.IndexOf(element);
					oldParent.Children.SuppressChangeEvents(false);
					if (oldParent != newParentElement)
						newParentElement.Children.SuppressChangeEvents(false);
					element.Parent.Children.Remove(element);
					element.Parent = newParentElement;
					// Math.Min keeps the insert inside the list, e.g. when the removal above
					// shortened the same parent's children.
					newParentElement.Children.Insert(Math.Min(newPosition, newParentElement.Children.Count), element);
					text = outputDocument.ToString();
					OnChanged(new ASPhere.Changeable.ElementMovedEventArgs(element, oldParent, newParentElement, oldPosition, newPosition));

					oldParent.Children.ResumeChangeEvents(false);
					if (oldParent != newParentElement)
						newParentElement.Children.ResumeChangeEvents(false);
					movingNode = false;
				}
			}
		}

		public ElementInfo FindElementByPosition(int position)
		{
			// Returns null before the info tree exists, since there are no infos to find.
			if (!isParsed)
				return null;

			XmlDocument.FoundNodes nodes = outputDocument.FindNodeByPosition(position);
			if (nodes == null)
				return null;

            // Of the two nodes found at the offset, Node1 is preferred when it is an element, then
            // Node2.
            XmlNode foundNode = null;
            if (nodes.Node1 is XmlElement)
                foundNode = nodes.Node1;
            else if (nodes.Node2 is XmlElement)
                foundNode = nodes.Node2;

            if(foundNode is XmlElement && isParsed)
                return FindElementInfo(foundNode as XmlElement);
			return null;
		}

		public void Reformat()
		{
			if (xmlFormatter != null)
			{
				formatting = true;
				// Iterates over a snapshot of the top-level nodes so the loop is unaffected if
				// formatting changes ChildNodes; the formatting flag keeps the change handler from
				// formatting again.
				List<ASPhere.Xml.XmlNode> children = new List<ASPhere.Xml.XmlNode>(outputDocument.ChildNodes);
				foreach (ASPhere.Xml.XmlNode node in children)
				{
					xmlFormatter.FormatNode(node);
				}
				formatting = false;
				// The views reload the formatted text.
				OnChanged(new ASPhere.Changeable.ChangeEventArgs());
			}
		}

		private void outputDocument_Changed(object sender, ASPhere.Changeable.ChangeEventArgs e)
		{
			// The skip applies only when the info tree exists; before parsing, creation and moves
			// still refresh the text and fall through.
			if (creatingElement || movingNode)
				if (documentElementInfo != null) {
					return;
				}

			// renew text
			text = outputDocument.ToString();

			// process change
			ASPhere.Collections.ItemsChangedEventArgs<ASPhere.Xml.XmlNode> changedArgs = e.GetChangedItems<ASPhere.Xml.XmlNode>();
			if (changedArgs != null)
			{
				// element was removed
				if (changedArgs.RemovedItems != null)
				{
					// Each removed element's info is taken out of its parent's children. Removing
					// the root info raises a child-items change that lists the root as removed and
					// then clears it.
					foreach(ASPhere.Xml.XmlNode node in changedArgs.RemovedItems) {
						if (node is XmlElement)
						{
							// find element info related to removed element
							ElementInfo removedInfo = FindElementInfo(node as XmlElement);

							if (removedInfo != null)
							{
								if (removedInfo.Parent != null) {
									removedInfo.Parent.Children.Remove(removedInfo);
								} else {
                                    OnChanged(new ChildItemsChangeEventArgs<ElementInfo>(this, new ASPhere.Collections.ItemsChangedEventArgs<ElementInfo>(null,
                                        new List<ElementInfo> { documentElementInfo }), 0));
									documentElementInfo = null;
								}
							}
						}
					}
				}

				// was added item
				if (changedArgs.AddedItems != null)
				{
					// With an info tree, each added element gets an info at its element position
					// under its parent's info; elements whose parent has no info are passed over.
					// Without a tree, the whole document is parsed once after the loop and the
					// root is reported as added.
					bool parseNow = false;
					foreach(ASPhere.Xml.XmlNode node in changedArgs.AddedItems) {
						if (node is XmlElement)
						{
							if (documentElementInfo != null) {
								ElementInfo parentInfo = FindElementInfo(node.Parent as XmlElement);

								if(parentInfo != null)
								{
									XmlElement xel = (XmlElement)node;
									CreateElementInfo(xel, parentInfo, xel.GetElementPosition());
								}
							} else {
								parseNow = true;
							}
						}
					}

					if (parseNow) {
						Parse();
						OnChanged(new ChildItemsChangeEventArgs<ElementInfo>(this, new ASPhere.Collections.ItemsChangedEventArgs<ElementInfo>(new List<ElementInfo> { documentElementInfo }, null), 0));
					}

					// Added nodes are not formatted while the change parser is parsing.
					if (changeParser == null || !changeParser.Parsing)
						TryFormatNodes(changedArgs.AddedItems);
				}
			}

			// With no info tree, no forwarded info event reports the edit, so a plain change event
			// is raised here.
			if (documentElementInfo == null)
				OnChanged(new ASPhere.Changeable.ChangeEventArgs());
		}

		/// <summary>
		/// Forwards changes of the root info as changes of the file itself.
		/// </summary>
		private void documentElementInfo_Changed(object sender, ASPhere.Changeable.ChangeEventArgs e)
		{
			OnChanged(e);
		}

		protected void TryFormatNodes(ICollection<ASPhere.Xml.XmlNode> nodes)
		{
			// Runs only with an enabled formatter and not inside another formatting pass; the text
			// is refreshed afterwards because formatting edits the tree.
			if (xmlFormatter != null && !formatting && xmlFormatter.Enabled)
			{
				formatting = true;
				// and now, format nodes
				foreach (ASPhere.Xml.XmlNode node in nodes)
				{
					xmlFormatter.FormatNode(node);
				}
				formatting = false;

                text = outputDocument.ToString();
            }
        }

		protected void TryFormatNode(ASPhere.Xml.XmlNode node)
		{
			// Same guard as TryFormatNodes, for a single node.
			if (xmlFormatter != null && !formatting && xmlFormatter.Enabled)
			{
				formatting = true;
				xmlFormatter.FormatNode(node);
				formatting = false;

                text = outputDocument.ToString();
			}
		}

		protected void Parse()
		{
			// isParsing lets subclasses tell a full parse from an explicit creation, and the
			// root's change handler is attached only after the whole tree is built.
			isParsing = true;
			CreateElementInfo(outputDocument.DocumentElement, null);
			// connect event after info is created
			if(documentElementInfo != null)
				documentElementInfo.Changed += new EventHandler<ASPhere.Changeable.ChangeEventArgs>(documentElementInfo_Changed);
			isParsing = false;
			isParsed = true;
		}

		protected void ParseDocumentNodes()
		{
			documentNodes = new List<NodeInfo>();

			isDocumentNodesParsed = true;
		}

        protected virtual ICollection<ElementInfo> CreateElementInfo(XmlElement el, ElementInfo parentInfo)
        {
            // Appends the info after the parent's existing children.
            return CreateElementInfo(el, parentInfo, parentInfo == null ? 0 : parentInfo.Children.Count);
        }
		/// <summary>
		/// Builds the info, attaches it, then recurses into element children in document order. It
		/// returns the info followed by all descendant infos in pre-order.
		/// </summary>
		protected virtual ICollection<ElementInfo> CreateElementInfo(XmlElement el, ElementInfo parentInfo, int index)
		{
            List<ElementInfo> createdElements = new List<ElementInfo>();
			ElementInfo eInfo = new ElementInfo(el);
            createdElements.Add(eInfo);
			SetElementInfoParent(eInfo, parentInfo, index);

			foreach (XmlNode tNode in el.ChildNodes)
			{
				if (tNode is XmlElement)
				{
					eInfo.Children.SuppressChangeEvents();
                    createdElements.AddRange(CreateElementInfo(tNode as XmlElement, eInfo));
					eInfo.Children.ResumeChangeEvents(true);
				}
			}

            return createdElements;
		}

		/// <summary>
		/// Inserts child at childIndex under parent. The first info attached while
		/// documentElementInfo is null becomes the root, so a parse must start at the document
		/// element.
		/// </summary>
		protected void SetElementInfoParent(ElementInfo child, ElementInfo parent, int childIndex)
		{
			child.Parent = parent;
			if (parent != null)
			{
				parent.Children.Insert(childIndex, child);
			}

			if (documentElementInfo == null)
				documentElementInfo = child;
		}

		protected ElementInfo FindElementInfo(IChildNodesParent node)
		{
			return FindElementInfo(documentElementInfo, node);
		}
		/// <summary>
		/// Depth-first search by reference equality on OutputElement; returns null when there is no
		/// tree or no match.
		/// </summary>
		private ElementInfo FindElementInfo(ElementInfo testInfo, IChildNodesParent node)
		{
			if (testInfo == null)
				return null;

			if (testInfo.OutputElement == node)
				return testInfo;

			foreach (ElementInfo info in testInfo.Children)
			{
				ElementInfo foundInfo = FindElementInfo(info, node);
				if (foundInfo != null)
					return foundInfo;
			}

			return null;
		}
	}
}
