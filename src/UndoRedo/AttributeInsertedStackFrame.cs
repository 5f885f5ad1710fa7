/*
 * Undo/redo frame that toggles whether an attribute goes into the output; since Execute flips the
 * flag, the opposite frame is just another frame wrapping the same attribute.
 */
namespace ASPhere.UndoRedo
{
    public class AttributeInsertedStackFrame : IStackFrame
    {
        private AttributeInfo attrib;

        public object BoundObject
        {
            get { return attrib; }
        }

        public void Execute()
        {
            attrib.InsertIntoOutput = !attrib.InsertIntoOutput;
        }

        public AttributeInsertedStackFrame(AttributeInfo attrib)
        {
            this.attrib = attrib;
        }

        public IStackFrame CreateOpposite()
        {
            return new AttributeInsertedStackFrame(attrib);
        }
    }
}
