// Stand-in for Alsing SyntaxBox (Alsing.SourceCode.SyntaxDefinition): a small working replacement written for the program; not the original.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Alsing.SourceCode
{
	/// <summary>
	/// A syntax definition read from its XML: a Language root holding Style elements, each with
	/// Name, ForeColor, BackColor, Bold, Italic and Underline. Styles are kept by name.
	/// Colouring the text with them is not part of this stand-in.
	/// </summary>
	public class SyntaxDefinition
	{
		internal class TextStyle
		{
			public Color ForeColor;
			public Color BackColor;
			public bool Bold;
			public bool Italic;
			public bool Underline;
		}

		private Dictionary<string, TextStyle> styles = new Dictionary<string, TextStyle>();

		internal Dictionary<string, TextStyle> Styles
		{
			get { return styles; }
		}

		public static SyntaxDefinition FromSyntaxXml(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);

			SyntaxDefinition definition = new SyntaxDefinition();
			foreach (XmlElement elem in doc.SelectNodes("Language/Style"))
			{
				TextStyle style = new TextStyle();
				style.ForeColor = ReadColor(elem.GetAttribute("ForeColor"));
				style.BackColor = ReadColor(elem.GetAttribute("BackColor"));
				style.Bold = ReadBool(elem.GetAttribute("Bold"));
				style.Italic = ReadBool(elem.GetAttribute("Italic"));
				style.Underline = ReadBool(elem.GetAttribute("Underline"));
				definition.styles[elem.GetAttribute("Name")] = style;
			}
			return definition;
		}

		/// <summary>
		/// An empty value means no colour of its own.
		/// </summary>
		private static Color ReadColor(string value)
		{
			return value.Length == 0 ? Color.Empty : ColorTranslator.FromHtml(value);
		}

		private static bool ReadBool(string value)
		{
			return value.Length > 0 && bool.Parse(value);
		}
	}
}
