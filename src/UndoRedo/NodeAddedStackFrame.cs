/*
 * Records an element that was added: Execute removes it from the document, and CreateOpposite
 * returns a NodeDeletedStackFrame that reinserts it at the stored index.
 */
using ASPhere.Files.DocumentFiles;

namespace ASPhere.UndoRedo
{
	public class NodeAddedStackFrame : IStackFrame
	{
		private ElementInfo element;
		private XmlDocumentFile document;
		/// <summary>
		/// Only the opposite frame uses this; removal does not need it.
		/// </summary>
		private int elementIndex;

		public object BoundObject
		{
			get { return this.element; }
		}

		public NodeAddedStackFrame( ElementInfo element, XmlDocumentFile document, int elementIndex )
		{
			this.elementIndex = elementIndex;
			this.document = document;
			this.element = element;
		}

		public void Execute()
		{
			this.document.RemoveElement( this.element );
		}

		public IStackFrame CreateOpposite()
		{
			return new NodeDeletedStackFrame( this.element, this.document, this.elementIndex );
		}
	}
}
