/*
 * Records a move of an element to a new parent or position. Execute puts the element back under
 * oldParent at oldPosition. CreateOpposite swaps the old and new parent and position, so the
 * returned frame repeats the move.
 */
using System;

using ASPhere.Files.DocumentFiles;

namespace ASPhere.UndoRedo
{
	public class NodeMovedStackFrame : IStackFrame
	{
		private Int32 oldPosition;
		private Int32 newPosition;

		private ElementInfo elem;
		private XmlDocumentFile document;
		private ElementInfo oldParent;
		/// <summary>
		/// newParent and newPosition are read only by CreateOpposite.
		/// </summary>
		private ElementInfo newParent;

		public object BoundObject
		{
			get { return this.elem; }
		}

		public NodeMovedStackFrame( ElementInfo elem, XmlDocumentFile document, ElementInfo oldParent, ElementInfo newParent, Int32 oldPosition, Int32 newPosition )
		{
			this.elem = elem;
			this.newParent = newParent;
			this.oldParent = oldParent;
			this.newPosition = newPosition;
			this.oldPosition = oldPosition;
			this.document = document;
		}

		public void Execute()
		{
			this.document.MoveElement( this.elem, this.oldParent, this.oldPosition );
		}

		public IStackFrame CreateOpposite()
		{
			return new NodeMovedStackFrame( this.elem, this.document, this.newParent, this.oldParent, this.newPosition, this.oldPosition );
		}
	}
}
