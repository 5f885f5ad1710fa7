/*
 * Records an element that was removed: Execute reinserts it at the stored index. CreateOpposite
 * returns a NodeAddedStackFrame that removes it again, so the two classes alternate.
 */
using ASPhere.Files.DocumentFiles;

namespace ASPhere.UndoRedo
{
	public class NodeDeletedStackFrame : IStackFrame
	{
		private ElementInfo element;
		private XmlDocumentFile document;
		private int elementIndex;

		public object BoundObject
		{
			get { return this.element; }
		}

		public NodeDeletedStackFrame( ElementInfo element, XmlDocumentFile document, int elementIndex )
		{
			this.elementIndex = elementIndex;
			this.document = document;
			this.element = element;
		}

		public void Execute()
		{
			this.document.InsertElement( this.element, this.elementIndex );
		}

		public IStackFrame CreateOpposite()
		{
			return new NodeAddedStackFrame( this.element, this.document, this.elementIndex );
		}
	}
}
