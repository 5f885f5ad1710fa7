/*
 * Wraps an XML element for the editor. It holds the element's child elements, a list of its
 * attributes built on demand, and a name to show, description, version and URL. A change to any
 * child, to the child list itself, or to any attribute is passed on through the inherited
 * OnChanged, so changes rise through elements held in Children.
 */
using System;
using ASPhere.Collections;
using ASPhere.Xml;
using ASPhere.Changeable;
using System.Collections.Generic;

namespace ASPhere {
	public class ElementInfo : NodeInfo {
		protected XmlElement outputElement;
		public readonly string Url = string.Empty;
		protected bool isInReference = true;

		protected ChangeableItemsCollection<AttributeInfo> attributes;

		private ChangeableItemsCollection<ElementInfo> children = new ChangeableItemsCollection<ElementInfo>();

		private string displayName;
		public string DisplayName {
			get {
				return displayName ?? this.Name;
			}
			set {
				displayName = value;
			}
		}

		public bool IsInReference {
			get { return isInReference; }
			set { isInReference = value; }
		}

		public XmlElement OutputElement {
			get { return outputElement; }
		}

		public ChangeableItemsCollection<AttributeInfo> Attributes {
			get {
				if (attributes == null) {
					// Built on first access from the element's attributes; a later explicit
					// PrepareAttributes call replaces the whole collection.
					PrepareAttributes(false);
				}
				return attributes;
			}
		}

		public ChangeableItemsCollection<ElementInfo> Children {
			get { return children; }
		}

		public ElementInfo(XmlElement el) {
			Name = el.Name;
			outputElement = el;

			SubscribeEvents();
		}

		/// <summary>
		/// No XmlElement is attached here, so OutputElement stays null.
		/// </summary>
		public ElementInfo(string name) {
			Name = name;
			isInReference = true;

			SubscribeEvents();
		}

		public ElementInfo(XmlElement el, string description, string version, string url)
			: this(el, description, version, url, null) {
		}

		public ElementInfo(XmlElement el, string description, string version, string url, string displayName) {
			Name = el.Name;
			outputElement = el;
			Description = description;
			Version = version;
			Url = url;
			isInReference = true;

			this.displayName = displayName;

			SubscribeEvents();
		}

		private void SubscribeEvents() {
			this.children.CollectionChanged += new EventHandler<ItemsChangedEventArgs<ElementInfo>>(children_CollectionChanged);
			this.children.ItemChanged += new EventHandler<ChangeEventArgs>(children_ItemChanged);
		}

		private void children_ItemChanged(object sender, ChangeEventArgs e) {
			OnChanged(e);
		}

		private void children_CollectionChanged(object sender, ItemsChangedEventArgs<ElementInfo> e) {
			// A change to the child list itself is wrapped, so listeners can tell it apart from a
			// change inside one child.
			OnChanged(new ChildItemsChangeEventArgs<ElementInfo>(this, e, 0));
		}

		private void attributes_ItemChanged(object sender, ChangeEventArgs e) {
			this.OnChanged(e);
		}

		internal void PrepareAttributes(bool newlyCreated) {
			attributes = new ChangeableItemsCollection<AttributeInfo>();
			// Events are held back while filling, so adding each attribute raises no change; the
			// forwarding handler is attached only after events resume.
			attributes.SuppressChangeEvents();
			var attrs = PrepareAttributesInternal(newlyCreated);
			AttributeInfo attrInfo;
			foreach (var attr in attrs) {
				// Entries of type XmlAttributeWhitespace get no AttributeInfo.
				if (!(attr is XmlAttributeWhitespace)) {
					attrInfo = new AttributeInfo(this, attr);
					attributes.Add(attrInfo);
				}
			}
			attributes.ResumeChangeEvents(true);
			attributes.ItemChanged += new EventHandler<ChangeEventArgs>(attributes_ItemChanged);
		}

		/// <summary>
		/// Copies the backing element's attributes; subclasses can override this to supply a
		/// different list.
		/// </summary>
		internal virtual List<XmlAttribute> PrepareAttributesInternal(bool newlyCreated) {
			return new List<XmlAttribute>(this.outputElement.Attributes);
		}

		public string GetPath() {
			return outputElement.GetPath();
		}

		public string GetDisplayPath() {
			return GetDisplayPath(this);
		}

		/// <summary>
		/// Recurses up through the parents and joins display names with backslashes; e.g. parent
		/// "configuration" and child "appSettings" give "configuration\appSettings".
		/// </summary>
		private string GetDisplayPath(ElementInfo elInfo) {
			if (elInfo.Parent != null)
				return String.Format("{0}\\{1}", elInfo.Parent.GetDisplayPath(), DisplayName);
			else
				return DisplayName;
		}
	}

}
