// Stand-in for SAX for .NET (Org.System.Xml.Sax): a small working replacement written for the program; not the original.
using System;

namespace Org.System.Xml.Sax
{
	/// <summary>
	/// Where and why parsing failed. Line and column are 1-based.
	/// </summary>
	public class ParseError
	{
		private readonly string message;
		private readonly long lineNumber;
		private readonly long columnNumber;

		public string Message
		{
			get { return message; }
		}

		public long LineNumber
		{
			get { return lineNumber; }
		}

		public long ColumnNumber
		{
			get { return columnNumber; }
		}

		public ParseError(string message, long lineNumber, long columnNumber)
		{
			this.message = message;
			this.lineNumber = lineNumber;
			this.columnNumber = columnNumber;
		}
	}

	/// <summary>
	/// Thrown for text that is not well-formed XML.
	/// </summary>
	public class SaxParseException : Exception
	{
		private readonly ParseError error;

		public ParseError Error
		{
			get { return error; }
		}

		public SaxParseException(ParseError error) : base(error.Message)
		{
			this.error = error;
		}
	}
}
