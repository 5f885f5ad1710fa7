/*
 * Builds a configuration element's attribute list by pairing attribute definitions from a
 * reference XML document with the attributes already on the element's output XML.
 * GetAttributesInfo turns each "attribute" child of the reference element into an AttributeInfo,
 * and PrepareAttributesInternal matches those by name, attaches them to this element, and gives a
 * newly created element starting values. Attributes with no matching definition are returned to
 * the caller.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ASPhere.Xml;
using System.Linq;

namespace ASPhere
{
	public class ConfigElementInfo : ElementInfo
	{
		public ConfigElementInfo(ASPhere.Xml.XmlElement el)
			: base(el)
		{
		}

		public ConfigElementInfo(ASPhere.Xml.XmlElement el, string description, string version, string url)
			: base(el, description, version, url)
		{
		}

		public ConfigElementInfo(ASPhere.Xml.XmlElement el, string description, string version, string url, string displayName)
			: base(el, description, version, url, displayName)
		{
		}

		//Prepares attributes either by reading from existing configuration file or by writing defaults
		internal override List<ASPhere.Xml.XmlAttribute> PrepareAttributesInternal(bool newlyCreated)
		{
			// Works on a copy so matched attributes can be removed without touching the element's
			// own collection; whatever remains has no reference definition.
			List<ASPhere.Xml.XmlAttribute> leftover = new List<ASPhere.Xml.XmlAttribute>(this.outputElement.Attributes);
			if (isInReference)
			{
				IEnumerable<AttributeInfo> ainfo = GetAttributesInfo();
				bool dontInsertDefault = XmlSettings.Instance.GetBoolValue("DontInsertDefault");
				foreach (AttributeInfo inf in ainfo)
				{
					// Walks backward so RemoveAt does not shift unvisited indexes, and stops at
					// the first attribute with that name.
					for (int i = leftover.Count - 1; i >= 0; i--)
					{
						ASPhere.Xml.XmlAttribute at = leftover[i];
						if (at.Name == inf.Name)
						{
							inf.AssignXmlAttribute(at);
							leftover.RemoveAt(i);
							break;
						}
					}
					inf.Parent = this;
					this.attributes.Add(inf);
					if (newlyCreated)
					{
						// Required attributes always get a value, optional ones only when
						// DontInsertDefault is false; for options "a|b" the value becomes "a",
						// while a single option falls back to DefaultValue.
						if (inf.Required || !dontInsertDefault)
						{
							//Special processing for options, which can be separated by |
							if (inf.Options.Split('|').Length > 1)
								inf.Value = inf.Options.Split('|')[0]; else
								inf.Value = inf.DefaultValue;
							inf.InsertIntoOutput = true;
						}
					}
				}
			}
			return leftover;
		}

		//Read element attributes from the refetence file 
		private IEnumerable<AttributeInfo> GetAttributesInfo()
		{
			System.Xml.XmlElement refel = ReferenceDocumentManager.Instance.GetReferenceElement(this.GetPath(), this.GetDisplayPath());
			List<AttributeInfo> lst = new List<AttributeInfo>();
			// With no reference element the list is empty, so every output attribute stays
			// leftover.
			if (refel == null)
				return lst;
			foreach (System.Xml.XmlNode node in refel.ChildNodes)
			{
				System.Xml.XmlElement el = node as System.Xml.XmlElement;
				if (el != null && el.Name == "attribute")
				{
					AttributeType type;
					// The match ignores case, and a missing or unknown type becomes String.
					switch (el.GetAttribute("type").ToLower())
					{
						case "int":
							type = AttributeType.Int;
							break;
						case "timespan":
							type = AttributeType.TimeSpan;
							break;
						case "hash":
							type = AttributeType.Hash;
							break;
						default:
							type = AttributeType.String;
							break;
					}
					// Only the exact lowercase text "true" marks the attribute as required.
					AttributeInfo info = new AttributeInfo(el.GetAttribute("name"),
						el.GetAttribute("required") == "true",
						el.GetAttribute("description"),
						el.GetAttribute("version"),
						el.GetAttribute("default"),
						el.GetAttribute("options"),
						type);
					lst.Add(info);
				}
			}
			return lst;
		}
	}
}
