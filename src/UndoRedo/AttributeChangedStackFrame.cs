/*
 * Records an attribute value change. Execute puts back the old value and marks the attribute for
 * output. CreateOpposite swaps the two values, so the returned frame reapplies the new one.
 */
using System;

using ASPhere.Files.DocumentFiles;

namespace ASPhere.UndoRedo
{
	public class AttributeChangedStackFrame : IStackFrame
	{
		private String oldValue;
		private String newValue;
		
		private AttributeInfo attrib;

		public object BoundObject
		{
			get { return this.attrib; }
		}

		public void Execute()
		{
			this.attrib.InsertIntoOutput = true;
			this.attrib.Value = this.oldValue;
		}

		public AttributeChangedStackFrame( AttributeInfo attrib, String oldValue, String newValue )
		{
			this.oldValue = oldValue;
			this.attrib = attrib;
			this.newValue = newValue;
		}

		public IStackFrame CreateOpposite()
		{
			return new AttributeChangedStackFrame( this.attrib, this.newValue, this.oldValue );
		}
	}
}
