using System;

using ASPhere.Changeable;
using ASPhere.Collections;
using ASPhere.Xml;

namespace ASPhere
{
	/// <summary>
	/// An attribute of an element as the properties pane edits it: what the reference says of it,
	/// and its value in the document. Changes are written through to the element's XmlAttribute,
	/// which is added when the attribute is put into the output and removed when it is left out.
	/// </summary>
	public class AttributeInfo : NodeInfo
	{
		private XmlAttribute xmlAttribute;
		private string value = string.Empty;
		private string defaultValue = string.Empty;
		private string options = string.Empty;
		private bool required;
		private bool insertIntoOutput;
		private AttributeType type = AttributeType.String;

		/// <summary>
		/// An attribute found in the document that the reference does not describe.
		/// </summary>
		public AttributeInfo(ElementInfo parent, XmlAttribute attribute)
		{
			Parent = parent;
			Name = attribute.Name;
			AssignXmlAttribute(attribute);
		}

		/// <summary>
		/// An attribute as the reference describes it; it is not in the output until assigned or
		/// inserted.
		/// </summary>
		public AttributeInfo(string name, bool required, string description, string version, string defaultValue, string options, AttributeType type)
		{
			Name = name;
			Description = description;
			Version = version;
			this.required = required;
			this.defaultValue = defaultValue ?? string.Empty;
			this.options = options ?? string.Empty;
			this.type = type;
			value = this.defaultValue;
		}

		public bool Required
		{
			get { return required; }
		}

		/// <summary>
		/// The '|'-separated values the attribute may take; empty when it takes any.
		/// </summary>
		public string Options
		{
			get { return options; }
		}

		public string DefaultValue
		{
			get { return defaultValue; }
		}

		public AttributeType Type
		{
			get { return type; }
		}

		public string Value
		{
			// Typing inside the value in the editor changes only the XmlAttribute, so it is read.
			get { return xmlAttribute != null ? xmlAttribute.Value : value; }
			set
			{
				if (Value == value)
					return;
				string oldValue = Value;
				this.value = value;
				if (xmlAttribute != null)
					xmlAttribute.Value = value;
				OnChanged(new AttributeChangeEventArgs(this, oldValue));
			}
		}

		/// <summary>
		/// Whether the attribute stands in the element's text.
		/// </summary>
		public bool InsertIntoOutput
		{
			get { return insertIntoOutput; }
			set
			{
				if (insertIntoOutput == value)
					return;
				insertIntoOutput = value;
				if (Parent != null && Parent.OutputElement != null)
				{
					if (value)
					{
						// Goes before the whitespace that may stand before the tag's end.
						ChangeableItemsCollection<XmlAttribute> attributes = Parent.OutputElement.Attributes;
						int index = attributes.Count > 0 && attributes[attributes.Count - 1] is XmlAttributeWhitespace ? attributes.Count - 1 : attributes.Count;
						BindXmlAttribute(new XmlAttribute(Name, this.value));
						attributes.Insert(index, xmlAttribute);
					}
					else if (xmlAttribute != null)
					{
						Parent.OutputElement.Attributes.Remove(xmlAttribute);
						this.value = xmlAttribute.Value;
						xmlAttribute = null;
					}
				}
				OnChanged(new AttributeInsertedChangedEventArgs(this));
			}
		}

		/// <summary>
		/// Binds the attribute to the one found in the document, taking its value.
		/// </summary>
		public void AssignXmlAttribute(XmlAttribute attribute)
		{
			BindXmlAttribute(attribute);
			insertIntoOutput = true;
		}

		private void BindXmlAttribute(XmlAttribute attribute)
		{
			xmlAttribute = attribute;
			value = attribute.Value;
			attribute.Changed += xmlAttribute_Changed;
		}

		/// <summary>
		/// A value typed into the text changes only the XmlAttribute; it is reported as a change
		/// of this attribute, as the Value setter reports its own.
		/// </summary>
		private void xmlAttribute_Changed(object sender, ChangeEventArgs e)
		{
			if (sender != xmlAttribute || xmlAttribute.Value == value)
				return;
			string oldValue = value;
			value = xmlAttribute.Value;
			OnChanged(new AttributeChangeEventArgs(this, oldValue));
		}
	}
}
