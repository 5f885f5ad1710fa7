/*
 * Creates and maintains elements of a configuration XML document, guided by a reference document
 * that says which paths are known and which elements may repeat. CreateElementInternal walks a
 * backslash-separated path from the root, reusing existing elements and inserting missing ones,
 * then builds ElementInfo objects for the new ones when the document is parsed. CreateElementInfo
 * and MoveElement look up the element's path in ReferenceDocumentManager.Instance to set
 * IsInReference.
 */
using System;
using System.Collections.Generic;

using ASPhere.Xml;

namespace ASPhere.DocumentFiles
{
    public class ConfigDocumentFile : XmlDocumentFile
    {
        #region Constants
        /// <summary>
        /// Starting text for a new document: an XML declaration and an empty configuration root.
        /// </summary>
        const string ORIGINAL_TEXT = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration>\r\n</configuration>";
        #endregion
        public override string OriginalText { get { return ORIGINAL_TEXT; } }

        protected override List<ElementInfo> CreateElementInternal(string path, ElementInfo selectedElement)
        {
            List<ElementInfo> newElements = new List<ElementInfo>();

            List<XmlNode> newNodes = new List<XmlNode>();

            IChildNodesParent parent = outputDocument.DocumentElement as IChildNodesParent;

            // Reference element for the full path; its multiple attribute decides whether the last
            // path step is always inserted anew.
            System.Xml.XmlElement refParent = ReferenceDocumentManager.Instance.GetReferenceElement("configuration\\" + path);

            int i = 0;
            string[] pathElements = path.Split('\\');
            while (i < pathElements.Length)
            {
                bool exists = false;
                string req = pathElements[i];
                // Lets the caller choose which of several same-named siblings to descend into, but
                // only when that element sits under the current parent; otherwise the first
                // matching child wins.
                if (selectedElement != null && selectedElement.Name == req && selectedElement.OutputElement.Parent == parent)
                {
                    exists = true;
                    i++;
                    parent = selectedElement.OutputElement;
                }
                else
                {
                    foreach (XmlNode nd in parent)
                    {
                        if (!(nd is XmlElement))
                        {
                            continue;
                        }
                        XmlElement el = nd as XmlElement;
                        if (el.Name == req)
                        {
                            exists = true;
                            i++;
                            parent = el;
                            break;
                        }
                    }
                }
                // Example for "appSettings\add" with multiple="true": appSettings is found, so i
                // becomes 1, the last index, and a new add is inserted even if one exists; without
                // multiple, an existing add is reused and nothing is created.
                if ((!exists) || (i == pathElements.Length - 1 && refParent.GetAttribute("multiple") == "true"))
                {
                    XmlElement newEl = parent.InsertElement(pathElements[i]);
                    newNodes.Add(newEl);
                    if (isParsed)
                    {
                        ElementInfo parentElInfo = FindElementInfo(documentElementInfo, parent);
                        newElements.AddRange(this.CreateElementInfo(newEl, parentElInfo));
                    }
                    ++i;
                    parent = newEl;
                }
            }
            foreach (ElementInfo inf in newElements)
            {
                inf.PrepareAttributes(true);
            }
            // Each new element became the parent of the next, so the first is the outermost and
            // the rest sit beneath it.
            if (newNodes.Count > 0)
            {
                TryFormatNode(newNodes[0]);
            }
            return newElements;
        }

        public override void MoveElement(ElementInfo element, ElementInfo newParentElement, int newPosition)
        {
            base.MoveElement(element, newParentElement, newPosition);
            // The move changes the element's path, so reference membership is looked up again.
            element.IsInReference = ReferenceDocumentManager.Instance.GetReferenceElement(element.OutputElement.GetPath()) != null;
        }

        protected override ElementInfo CreateElementInfo(XmlElement el)
        {
            ElementInfo inf = ReferenceDocumentManager.Instance.GetElementInfo(el.GetPath());
            if (inf == null)
            {
                inf = new ElementInfo(el);
                inf.IsInReference = false;
            }
            else
            {
                inf.OutputElement = el;
            }
            return inf;
        }
    }
}
