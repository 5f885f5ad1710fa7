/*
 * Keeps one shared syntax definition XML document, loaded from an embedded resource when the
 * single instance is first requested. SetStyle edits Style attributes in that document, and
 * ApplyToEditor parses it into a definition and installs a new parser on an editor. Style edits
 * therefore reach an editor only through a later ApplyToEditor call.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Drawing;

using Alsing.Windows.Forms;
using Alsing.SourceCode;
using Alsing.SourceCode.SyntaxDocumentParsers;

namespace ASPhere
{
	public struct EditorStyle
	{
		public Color BackColor;
		public Color ForeColor;
		public readonly Boolean Bold;
		public readonly Boolean Italic;
		public readonly Boolean Underline;

		public EditorStyle( Color back, Color fore, Boolean bold, Boolean italic, Boolean under )
		{
			this.ForeColor = fore;
			this.BackColor = back;
			this.Bold = bold;
			this.Italic = italic;
			this.Underline = under;
		}
	}

	public class EditorSettings
	{
		private static EditorSettings instance;
		public static EditorSettings Instance
		{
			get
			{
				lock ( typeof(EditorSettings) )
				{
					if ( instance == null )
					{
						instance = new EditorSettings();
					}
				}
				return instance;
			}
		}

		private XmlDocument xmlDoc = new XmlDocument();

		private EditorSettings()
		{
			using ( Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream( "ASPhere.xmleditor.syn" ) )
			{
				this.xmlDoc.Load( s );
			}
		}

		public void SetStyle( String type, EditorStyle style )
		{
			String xpath = "Language/Style[@Name=\"" + type + "\"]";
			XmlElement elem = this.xmlDoc.SelectSingleNode( xpath ) as XmlElement;
			// An unknown type name matches no Style element, so the call changes nothing.
			if ( elem != null )
			{
				// Transparent is stored as an empty attribute, and other colors pass through
				// ColorTranslator.ToHtml, so FromArgb(255, 0x12, 0x34, 0x56) becomes "#123456".
				elem.SetAttribute( "BackColor", style.BackColor == Color.Transparent ? "" : ColorTranslator.ToHtml( style.BackColor ) );
				elem.SetAttribute( "ForeColor", style.ForeColor == Color.Transparent ? "" : ColorTranslator.ToHtml( style.ForeColor ) );
				elem.SetAttribute( "Bold", style.Bold.ToString() );
				elem.SetAttribute( "Italic", style.Italic.ToString() );
				elem.SetAttribute( "Underline", style.Underline.ToString() );
			}
		}

		public void ApplyToEditor( SyntaxBoxControl codeEditor )
		{
			SyntaxDefinition definition = SyntaxDefinition.FromSyntaxXml( this.xmlDoc.InnerXml );
			DefaultParser parser = new DefaultParser();
			// The parser is bound to the document and attached before Init loads the definition.
			parser.Document = codeEditor.Document;
			codeEditor.Document.Parser = parser;
			codeEditor.Document.Parser.Init( definition );
		}
	}
}
