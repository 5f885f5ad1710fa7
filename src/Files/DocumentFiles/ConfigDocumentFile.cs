/*
 * Specializes the XML document file for configuration files whose element layout is checked
 * against a reference document. CreateElement walks a backslash-separated path under the root,
 * reusing existing elements on the way and creating the rest. For the last element of the path,
 * the reference's "multiple" attribute decides whether a duplicate may be created. Element infos
 * are built as ConfigElementInfo, which takes its description, version and url from the matching
 * reference element, or is flagged as not in the reference when none matches. The creatingElement
 * flag shared with the base class is set around creation so the base change handler does not build
 * the same infos again.
 */
using System;
using System.Collections.Generic;
using ASPhere.Xml;

namespace ASPhere.Files.DocumentFiles
{
	public class ConfigDocumentFile : XmlDocumentFile
	{
		/// <summary>
		/// Text for a new file: an empty root element named after the reference manager's root,
		/// built per instance when the object is created.
		/// </summary>
		private string ORIGINAL_TEXT = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<{0}>\r\n</{0}>", ReferenceDocumentManager.Instance.RootElementName);

		public override string OriginalText
		{
			get
			{
				return ORIGINAL_TEXT;
			}
		}

		public override IList<ElementInfo> CreateElement(string path)
		{
			return CreateElement(path, path);
		}
		public IList<ElementInfo> CreateElement(string path, string displayPath)
		{
			return CreateElement(path, displayPath, null);
		}
		/// <summary>
		/// Sets creatingElement around the walk so outputDocument_Changed skips the inserts, then
		/// refreshes the cached text once and raises a single change event.
		/// </summary>
		private IList<ElementInfo> CreateElement(string path, string displayPath, ElementInfo selectedElement)
		{
			creatingElement = true;
			List<ElementInfo> createdElements = CreateElementInternal(path, displayPath, selectedElement);
			creatingElement = false;
			text = outputDocument.ToString();
			OnChanged(new ASPhere.Changeable.ChangeEventArgs());
			return createdElements;
		}

		private List<ElementInfo> CreateElementInternal(string path, string displayPath, ElementInfo selectedElement)
		{
			List<ElementInfo> createdElements = new List<ElementInfo>();
			List<XmlNode> formattedElements = new List<XmlNode>();

			// When the document has no root, the reference root is added first so the walk below
			// always starts from an element.
			if (outputDocument.DocumentElement == null)
			{
				XmlElement newRoot = new XmlElement(ReferenceDocumentManager.Instance.RootElementName);
				outputDocument.ChildNodes.Add(newRoot);
				createdElements.Add(documentElementInfo);
			}

			IChildNodesParent node = outputDocument.DocumentElement;

			// Both paths start with the root name, e.g. Root\a\b; path parts are the actual
			// element names, display parts are the matching names used for the reference lookup,
			// and the two arrays are indexed together.
			string[] parts = path.Split('\\');

			// for comparing in reference

			string[] displayParts = displayPath.Split('\\');

			string curPath = ReferenceDocumentManager.Instance.RootElementName;
			string curDisplayPath = ReferenceDocumentManager.Instance.RootElementName;

			// start on i = 1 because root element was already created
			for(int i = 1; i < parts.Length; i++)
			{
				string part = parts[i];
				curPath += "\\" + part;
				curDisplayPath += "\\" + displayParts[i];

				// A selected element that is a same-named child of the current node is followed
				// instead of the first match by name, so the walk can enter a specific one among
				// duplicate siblings.
				if (selectedElement != null && selectedElement.Name == part && selectedElement.OutputElement.Parent == node)
				{
					node = selectedElement.OutputElement;
					continue;
				}

				bool elementExists = false;
				bool doNext = false;
				// The first same-named child is reused as an intermediate step; on the last part
				// the loop only records that such a child exists.
				foreach (XmlNode cNode in node)
				{
					XmlElement element = cNode as XmlElement;
					if (element != null && element.Name == part)
					{
						if (i != parts.Length - 1) {
							node = element;
							doNext = true;
						}
						elementExists = true;
						break;
					}
				}

				if (doNext)
					continue;

				// Starts as true so that a missing reference entry or an element that does not
				// exist yet leads to creation.
				bool multipleElements = true;

				// i == parts.Length - 1 means that element is last and testing expression is only fake
				System.Xml.XmlElement refNode = ReferenceDocumentManager.Instance.GetReferenceElement(curPath, curDisplayPath);
				if (i == parts.Length - 1 && elementExists && refNode != null) {
					multipleElements = refNode.GetAttribute("multiple") == "true";
				}

				// Intermediate parts are created when no child matched; the last part is created
				// when it is absent, has no reference entry, or its reference says
				// multiple="true". E.g. for Root\a\b with b present and multiple="false", nothing
				// is created.
				if (i < parts.Length - 1 || (i == parts.Length - 1 && (!elementExists || refNode == null || multipleElements)))
				{
					//create
					XmlElement newElement = node.InsertElement(parts[i]);
					formattedElements.Add(newElement);
					// Infos are built only when the tree is already parsed; otherwise the next
					// DocumentElementInfo read builds them from the document.
					if (isParsed) {
						ElementInfo parentElementInfo = FindElementInfo(node);
						// Passing the parent's child count appends the new info after its existing
						// siblings.
						createdElements.AddRange(CreateElementInfo(newElement, parentElementInfo, parentElementInfo == null ? 0 : parentElementInfo.Children.Count, displayParts[i], refNode));
					}

					node = newElement;
				}
			}

			// Only the first created element is passed to the formatter, because each later one
			// was created inside it.
			if (formattedElements.Count > 0) {
				TryFormatNode(formattedElements[0]);
			}
			return createdElements;
		}

		/// <summary>
		/// Looks up the reference by the element's real path and uses its own name as the display
		/// name.
		/// </summary>
		protected override ICollection<ElementInfo> CreateElementInfo(XmlElement el, ElementInfo parentInfo)
		{
			string elementPath = el.GetPath();
			return CreateElementInfo(el, parentInfo, parentInfo == null ? 0 : parentInfo.Children.Count, el.Name, ReferenceDocumentManager.Instance.GetReferenceElement(elementPath));
		}
		protected override ICollection<ElementInfo> CreateElementInfo(XmlElement el, ElementInfo parentInfo, int index)
		{
			string elementPath = el.GetPath();
			return CreateElementInfo(el, parentInfo, index, el.Name, ReferenceDocumentManager.Instance.GetReferenceElement(elementPath));
		}

		/// <summary>
		/// Children get a null display name, and their reference is found from the parent's display
		/// path plus the child's name, so nested lookups follow display names.
		/// </summary>
		private ICollection<ElementInfo> CreateElementInfo(XmlElement el, ElementInfo parentInfo, int index, string displayName, System.Xml.XmlElement refElement)
		{
			List<ElementInfo> createdElements = new List<ElementInfo>();
			ConfigElementInfo eInfo;
			if (refElement != null) {
				eInfo = new ConfigElementInfo(el, refElement.GetAttribute("description"), refElement.GetAttribute("version"), refElement.GetAttribute("url"), displayName);
			} else {
				eInfo = new ConfigElementInfo(el);
				eInfo.IsInReference = false;
			}
			SetElementInfoParent(eInfo, parentInfo, index);
			// Passes true only for an explicit creation outside a full parse.
			eInfo.PrepareAttributes(creatingElement && !isParsing);

			createdElements.Add(eInfo);

			foreach (XmlNode tNode in el.ChildNodes)
			{
				if (tNode is XmlElement)
				{
					// Events on the child list are held for each recursive insert and resumed
					// after it.
					eInfo.Children.SuppressChangeEvents();
					createdElements.AddRange(CreateElementInfo(tNode as XmlElement, eInfo, eInfo.Children.Count, null, ReferenceDocumentManager.Instance.GetReferenceElement(eInfo.GetDisplayPath() + "\\" + (tNode as XmlElement).Name)));
					eInfo.Children.ResumeChangeEvents(true);
				}
			}

			return createdElements;
		}

		/// <summary>
		/// After the base move, re-checks the reference at the new path, since a move under another
		/// parent can take the element into or out of the reference.
		/// </summary>
		public override void MoveElement(ElementInfo element, ElementInfo newParentElement, int newPosition)
		{
			base.MoveElement(element, newParentElement, newPosition);
			element.IsInReference = ReferenceDocumentManager.Instance.GetReferenceElement(element.OutputElement.GetPath()) != null;
		}
	}
}
