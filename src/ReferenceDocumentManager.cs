/*
 * Holds one XML reference document describing configuration elements and their attributes, and
 * answers queries on it for the current ASP version. Initialize must run before Instance is first
 * read, because whichever runs first creates the single instance and only Initialize supplies the
 * document. GetHierarchy turns the document into TreeNodeEx trees filtered by version and
 * optionally pruned by a search. GetReferenceElement, GetChild and GetChildAtIndex map a backslash
 * path or a child position back to reference elements, sharing an id cache. Changing AspVersion
 * raises VersionChanged and alters what the version-checked calls accept later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace ASPhere
{
    public sealed class ReferenceDocumentManager
    {
        private const string MULTIPLE_ATTR_NAME = "multiple";
        private const string VERSION_ATTR_NAME = "version";
        private const string DEFAULT_ATTR_NAME = "default";
        private const string TYPE_ATTR_NAME = "type";
        private const string URL_ATTR_NAME = "url";
        private const string NAME_ATTR_NAME = "name";
        private const string DISPLAYNAME_ATTR_NAME = "displayName";
        private const string DESCRIPTION_ATTR_NAME = "description";
        private string aspVersion = string.Empty;
        /// <summary>
        /// Only stored and exposed here; the attribute marks true as its default.
        /// </summary>
        private bool dontInsertDefault = true;
        /// <summary>
        /// Cache from id to element, filled as GetChild and GetChildAtIndex pass elements carrying
        /// an id and when a ref is resolved by XPath. Entries are never removed, so the first
        /// element met with a given id keeps it.
        /// </summary>
        private Dictionary<string, XmlElement> elementIds = new Dictionary<string, XmlElement>();
        /// <summary>
        /// Stays configuration when the document has no top-level element.
        /// </summary>
        private string rootElementName = "configuration";

        #region Element/Attribute Names
        private const string ELEMENT_NAME = "element";
        private const string ATTRIBUTE_NAME = "attribute";
        private const string SYSTEMWEB_ELEM_NAME = "system.web";
        #endregion

        //properties
        [DefaultValue(true)]
        public bool DontInsertDefault
        {
            get { return dontInsertDefault; }
            set { dontInsertDefault = value; }
        }

        public string AspVersion
        {
            get { return aspVersion; }
            set
            {
                // Only a real change raises VersionChanged, so assigning the same version twice
                // notifies once.
                if (value != aspVersion)
                {
                    aspVersion = value;
                    OnVersionChanged(EventArgs.Empty);
                }
            }
        }
        
        public XmlDocument ReferenceDocument 
        { get { return referenceDocument; } }
        
        public string RootElementName 
        { get { return rootElementName; } }

        public event EventHandler VersionChanged;
        private void OnVersionChanged(EventArgs e)
        {
            if (VersionChanged != null)
                VersionChanged(this, e);
        }

        #region Singleton impl
        public static ReferenceDocumentManager Instance
        {
            get
            {
                // Lazy creation under a lock on the type; once initialized is set, the instance is
                // never replaced.
                lock (typeof(ReferenceDocumentManager))
                {
                    if (!initialized)
                    {
                        instance = new ReferenceDocumentManager();
                        initialized = true;
                    }
                }
                return instance;
            }
        }

        public static void Initialize(XmlDocument reference)
        {
            lock (typeof(ReferenceDocumentManager))
            {
                // Has no effect when Instance or an earlier Initialize already created the
                // instance.
                if (!initialized)
                {
                    instance = new ReferenceDocumentManager(reference);
                    initialized = true;
                }
            }
        }
        #endregion

        #region constructor
        private ReferenceDocumentManager(XmlDocument reference)
        {
            referenceDocument = reference;

            if (reference.DocumentElement != null)
            {
                foreach (XmlNode node in reference.DocumentElement.ChildNodes)
                {
                    if (node.Name == ELEMENT_NAME)
                    {
                        XmlElement element = (XmlElement)node;
                        // Each top-level element overwrites the name, so the last one's name
                        // becomes the root name used by GetHierarchy.
                        rootElementName = element.GetAttribute(NAME_ATTR_NAME);
                    }
                }
            }
        }

        private static ReferenceDocumentManager instance;
        private static bool initialized;
        /// <summary>
        /// Used when Instance is read before Initialize; no reference document is set then.
        /// </summary>
        private ReferenceDocumentManager() { }
        #endregion

        private bool CheckVersion(XmlElement el)
        {
            // Passes the manager's current version and the element's version attribute, empty when
            // absent, to Utils.Utils.CheckVersion.
            return Utils.Utils.CheckVersion(aspVersion,
                (el.GetAttribute(VERSION_ATTR_NAME)));
        }

        #region methods
        public string[] GetAspVersions()
        {
            // The root's version attribute lists versions separated by '|', so 2.0|3.5 yields two
            // entries.
            return referenceDocument.DocumentElement.GetAttribute(
                VERSION_ATTR_NAME).Split('|');
        }

        #region Search
        /// <summary>
        /// Set by each GetHierarchy call and read by RemoveNotFound while that call prunes
        /// recursively.
        /// </summary>
        private string searchFilter;
        private SearchOptions searchOpt;

        public TreeNodeEx[] GetHierarchy()
        {
            // An empty filter means no pruning, so the option passed here has no effect.
            return GetHierarchy(string.Empty, SearchOptions.ElementName);
        }

        /// <summary>
        /// Word separators used by FormatToolTip.
        /// </summary>
        private char[] delimiter = new char[]
            {' ', '\n', '\t'};

        public TreeNodeEx[] GetHierarchy(string filter, SearchOptions opt)
        {
            searchFilter = filter;
            searchOpt = opt;
            List<TreeNodeEx> hierarchy = new List<TreeNodeEx>();

            // Temporary root that collects the top-level nodes; its own text is never returned.
            TreeNodeEx rootNode = new TreeNodeEx(rootElementName);
            ReadElementsToTreeView(
                referenceDocument.DocumentElement,
                rootNode, string.Empty);

            if (filter != string.Empty)
            {
                RemoveNotFound(rootNode);
            }

            foreach (TreeNode node in rootNode.Nodes)
            {
                hierarchy.Add((TreeNodeEx)node);
            }
            // Detaching the children leaves the returned nodes without a parent, so they can be
            // added to another tree; WinForms rejects a node that still belongs to a collection.
            rootNode.Nodes.Clear();
            return hierarchy.ToArray();
        }

        /// <summary>
        /// Recursively mirrors the element children of xn under tNode. path carries
        /// backslash-joined element names, e.g. system.web and then system.web\pages, stored as
        /// each node's FullPath. The node text is displayName when set, else name.
        /// </summary>
        private void ReadElementsToTreeView(XmlNode xn, TreeNodeEx tNode, string path)
        {
            foreach (XmlNode node in xn.ChildNodes)
            {
                if (node.Name == ELEMENT_NAME)
                {
                    string currentPath = path;
                    XmlElement element = (XmlElement)node;
                    string elementName = element.GetAttribute(NAME_ATTR_NAME);
                    // A version mismatch drops the element together with its whole subtree.
                    if (!CheckVersion(element))
                        continue;

                    TreeNodeEx newNode = null;
                    string displayName = element.GetAttribute(DISPLAYNAME_ATTR_NAME);
                    if (!string.IsNullOrEmpty(currentPath))
                        currentPath += "\\";

                    if (!string.IsNullOrEmpty(elementName))
                    {
                        currentPath += elementName;
                        newNode = new TreeNodeEx(!string.IsNullOrEmpty(displayName) ?
                            displayName : elementName);
                        newNode.ToolTipText = FormatToolTip(element.GetAttribute(DESCRIPTION_ATTR_NAME));
                        newNode.FullPath = currentPath;
                    }
                    else
                    {
                        // An element without a name stands for the one its ref names, found by
                        // FindElementById. The referenced element supplies the name and
                        // description, but the children walked below are still those of the
                        // referencing element.
                        string id = element.GetAttribute("ref");
                        XmlElement reference = FindElementById(id, element);

                        // An unresolved ref or a version mismatch on the target leaves newNode
                        // null, which drops the subtree.
                        if (reference != null && CheckVersion(reference))
                        {
                            elementName = reference.GetAttribute(NAME_ATTR_NAME);
                            currentPath += elementName;
                            newNode = new TreeNodeEx(!string.IsNullOrEmpty(displayName) ?
                                displayName : elementName);
                            newNode.ToolTipText = FormatToolTip(reference.GetAttribute(DESCRIPTION_ATTR_NAME));
                            newNode.FullPath = currentPath;
                        }
                    }

                    if (newNode != null)
                    {
                        // display=false hides the node. With displayChildren=true its children
                        // attach to the current parent instead, and their paths still include the
                        // hidden element's name.
                        if (element.GetAttribute("display") != "false")
                        {
                            tNode.Nodes.Add(newNode);

                            if (node.HasChildNodes)
                            {
                                ReadElementsToTreeView(node, newNode, currentPath);
                            }
                        }
                        else if (element.GetAttribute("displayChildren") == "true"
                            && node.HasChildNodes)
                        {
                            ReadElementsToTreeView(node, tNode, currentPath);
                        }

                        if (element.GetAttribute("expand") == "true")
                        {
                            newNode.Expand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for an element with a matching id among refNode's siblings, then among its
        /// parent's siblings and so on upward, so the nearest enclosing scope wins. Returns null
        /// once the walk passes the top.
        /// </summary>
        private XmlElement FindElementById(string id, XmlNode refNode)
        {
            if (refNode.ParentNode == null)
                return null;

            foreach (XmlNode node in refNode.ParentNode.ChildNodes)
            {
                if (node.Name == ELEMENT_NAME)
                {
                    XmlElement element = (XmlElement)node;

                    if (element.GetAttribute("id") == id)
                        return element;
                }
            }

            return FindElementById(id, refNode.ParentNode);
        }

        private void RemoveNotFound(TreeNode tNode)
        {
            // Walks backward because nodes may be removed during the loop.
            for (int i = tNode.Nodes.Count - 1; i >= 0; i--)
            {
                TreeNode element = tNode.Nodes[i];
                bool ignoreCase = IsFlagSet(searchOpt, SearchOptions.IgnoreCase);

                // A node matches on its text for ElementName or on its formatted tooltip for
                // ElementDescription; a matching node keeps all its children unpruned.
                bool found = (IsFlagSet(searchOpt, SearchOptions.ElementName) &&
                    ContainsString(element.Text, searchFilter, ignoreCase)) ||
                    IsFlagSet(searchOpt, SearchOptions.ElementDescription) &&
                    ContainsString(element.ToolTipText, searchFilter, ignoreCase);
                // The test below reads as not found and either attribute flag set, because | binds
                // tighter than &&.
                bool childFound = false;

                //if not found and need to search attributes
                if (!found && IsFlagSet(searchOpt, SearchOptions.AttributeName) |
                    IsFlagSet(searchOpt, SearchOptions.AttributeDescription))
                {
                    //find the element in reference
                    string elementDisplayPath = element.Text;
                    // The path is built root first from node texts, joined with '\': the display
                    // path. The node's FullPath holds the element names.
                    TreeNode parentNode;
                    for (parentNode = element.Parent;
                        parentNode != null;
                        parentNode = parentNode.Parent)
                        elementDisplayPath = parentNode.Text + @"\" + elementDisplayPath;
                    
                    // FullPath gives element names and the node texts give display names, so
                    // GetChild can tell apart siblings that share a name but not a displayName.
                    XmlElement refElement = GetReferenceElement(((TreeNodeEx)element).FullPath, elementDisplayPath);
                    if (refElement != null)
                    {
                        //search attributes

                        foreach (XmlNode child in refElement.ChildNodes)
                        {
                            // Stops at the first attribute child whose name or description
                            // matches, as the flags allow.
                            if (child.Name == ATTRIBUTE_NAME)
                            {
                                XmlElement attr = (XmlElement)child;
                                childFound =
                                    (IsFlagSet(searchOpt, SearchOptions.AttributeName) &&
                                        ContainsString(attr.GetAttribute(
                                            NAME_ATTR_NAME), searchFilter, ignoreCase)) ||
                                    (IsFlagSet(searchOpt, SearchOptions.AttributeDescription) &&
                                        ContainsString(attr.GetAttribute(DESCRIPTION_ATTR_NAME),
                                            searchFilter, ignoreCase));

                                if (childFound)
                                    break;
                            }
                        }
                    }
                }

                //if neither the element nor any of its attributes is found.
                if (!found && !childFound)
                {
                    // Unmatched nodes are pruned depth first and removed only when no descendant
                    // survived. With filter page, an unmatched system.web stays if its child pages
                    // matches.
                    RemoveNotFound(element);
                    if (element.Nodes.Count == 0)
                        element.Remove();
                }
            }
        }

        private bool IsFlagSet(SearchOptions test, SearchOptions reference)
        {
            // Every bit of reference must be set in test, so a combined reference needs all of its
            // flags.
            return (test & reference) == reference;
        }

        private const int TOOLTIP_WIDTH = 50;
        private bool ContainsString(string stringToSearch, string stringToFind, bool ignoreCase)
        {
            if (ignoreCase)
            {
                // ToLower uses the current culture; the Contains below compares ordinally.
                stringToSearch = stringToSearch.ToLower();
                stringToFind = stringToFind.ToLower();
            }

            return stringToSearch.Contains(stringToFind);
        }

        /// <summary>
        /// Wraps a description to about TOOLTIP_WIDTH characters, counting word lengths but not
        /// spaces. The word that would reach the limit still ends the current line. For words of
        /// 20, 25 and 10 letters the count goes to 20 and then 45; 55 is not below 50, so the third
        /// word is appended with a line break and the count restarts at 0.
        /// </summary>
        private string FormatToolTip(string description)
        {
            StringBuilder tooltipText = new StringBuilder();

            string[] splitText = description.Split(delimiter);
            int charCount = 0;
            foreach (string s in splitText)
            {
                if (s.Length + charCount < TOOLTIP_WIDTH)
                {
                    charCount += s.Length;
                    tooltipText.Append(" ");
                    tooltipText.Append(s);
                }
                else
                {
                    charCount = 0;
                    tooltipText.Append(" ");
                    tooltipText.AppendLine(s);
                }
            }

            // Trim drops the leading space and a final line break; later lines keep a leading
            // space.
            return tooltipText.ToString().Trim();
        }
        #endregion

        private XmlDocument referenceDocument;

        public XmlElement GetReferenceElement(string path)
        {
            // Display path equals path, so GetChild matches on names alone.
            return GetReferenceElement(path, path);
        }

        //given the path of the element in-code, return the corresponding element, if any, in reference doc
        public XmlElement GetReferenceElement(string path, string displayPath)
        {
            // Walks down from the document element one segment at a time, e.g. system.web\pages
            // takes system.web under the root and then pages under it. displayPath must have at
            // least as many segments as path, and no version check is applied.
            XmlElement refElement = referenceDocument.DocumentElement;
            string[] pathParts = path.Split('\\');
            string[] displayPathParts = displayPath.Split('\\');
            
            for (int i = 0; i < pathParts.Length; i++)
            {
                refElement = GetChild(refElement, pathParts[i], displayPathParts[i]);

                // The first missing segment ends the walk with null.
                if (refElement == null)
                {
                    return null;
                }
            }

            return refElement;
        }

        public XmlElement GetChild(XmlElement parent, string childName, string childDisplayName)
        {
            if (parent == null)
                return null;

            XmlElement childElement = null;
            bool found = false;

            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null || element.Name != ELEMENT_NAME)
                    continue;

                // Ids are cached as elements are scanned, whether or not they match.
                var id = element.GetAttribute("id");
                if (!string.IsNullOrEmpty(id) && !elementIds.ContainsKey(id))
                    elementIds.Add(id, element);

                //existing node
                if (element.GetAttribute(NAME_ATTR_NAME) == childName)
                {
                    // When the caller's display name differs from the name, the element's
                    // displayName must equal it too, so siblings sharing a name are told apart by
                    // displayName.
                    if (!childName.Equals(childDisplayName) &&
                        element.GetAttribute(DISPLAYNAME_ATTR_NAME) != childDisplayName)
                        continue;

                    childElement = element;
                    found = true;
                    break;
                }

                //referncing another node
                var refid = element.GetAttribute("ref");
                if (!string.IsNullOrEmpty(refid))
                {
                    XmlElement reference = null;
                    
                    if (!elementIds.TryGetValue(refid, out reference))
                    {
                        // Unlike FindElementById, this resolves the id anywhere below a root
                        // element named reference, taking the first match in document order. The
                        // target is then matched on name only.
                        reference = referenceDocument.SelectSingleNode(
                            "reference//element[@id='" + refid + "']") as
                            XmlElement;
                        if (reference != null)
                            elementIds.Add(refid, reference);
                    }

                    if (reference != null && reference.GetAttribute(
                        NAME_ATTR_NAME) == childName)
                    {
                        childElement = reference;
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                return null;
            }

            return childElement;
        }

        /// <summary>
        /// Returns the element child at index, or the element its ref points to, and null for a
        /// non-element child. checkVersion filters only elements without a ref; a referenced target
        /// is returned without a version check.
        /// </summary>
        public XmlElement GetChildAtIndex(XmlElement parent, int index, bool checkVersion)
        {
            if (index < 0 || index > parent.ChildNodes.Count)
                return null;

            XmlElement element = parent.ChildNodes[index] as XmlElement;
            if (element == null || element.Name != ELEMENT_NAME)
                return null;

            var id = element.GetAttribute("id");
            if (!string.IsNullOrEmpty(id) && !elementIds.ContainsKey(id))
                elementIds.Add(id, element);

            string refid = element.GetAttribute("ref");
            if (string.IsNullOrEmpty(refid))
            {
                if (!checkVersion || CheckVersion(element))
                {
                    return element;
                }

                return null;
            }
            
            XmlElement reference = null;
            if (!elementIds.TryGetValue(refid, out reference))
            {
                reference = referenceDocument.SelectSingleNode(
                "reference//element[@id='" + refid + "']") as XmlElement;
                if (reference != null)
                    elementIds.Add(refid, reference);
            }

            return reference;
        }
        #endregion
    }
}
