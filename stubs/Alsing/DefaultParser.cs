// Stand-in for Alsing SyntaxBox (Alsing.SourceCode.SyntaxDocumentParsers.DefaultParser): a small working replacement written for the program; not the original.

namespace Alsing.SourceCode.SyntaxDocumentParsers
{
	/// <summary>
	/// Ties a syntax definition to a document. It only holds them: colouring is not rebuilt.
	/// </summary>
	public class DefaultParser
	{
		private SyntaxDocument document;
		private SyntaxDefinition syntaxDefinition;

		public SyntaxDocument Document
		{
			get { return document; }
			set { document = value; }
		}

		internal SyntaxDefinition SyntaxDefinition
		{
			get { return syntaxDefinition; }
		}

		public void Init(SyntaxDefinition syntaxDefinition)
		{
			this.syntaxDefinition = syntaxDefinition;
		}
	}
}
