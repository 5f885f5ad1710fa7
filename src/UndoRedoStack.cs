/*
 * Keeps undo and redo histories as two stacks of IStackFrame. Undo and Redo each pop a frame, push
 * its CreateOpposite result onto the other stack and return the popped frame for the caller to
 * apply.
 */
namespace ASPhere
{
    using System.Collections.Generic;

    internal class UndoRedoStack
    {
        public bool CanRedo
        {
            get
            {
                return (this.redoStack.Count > 0);
            }
        }

        public bool CanUndo
        {
            get
            {
                return (this.undoStack.Count > 0);
            }
        }

        // Methods
        public void ClearUndoRedo()
        {
            this.redoStack.Clear();
            this.undoStack.Clear();
        }

        public void NewUndoAction(IStackFrame stFrame)
        {
            // Recording a new action after undoing discards every pending redo frame.
            this.redoStack.Clear();
            this.undoStack.Push(stFrame);
        }

        public IStackFrame Redo()
        {
            if (this.CanRedo)
            {
                IStackFrame frame = this.redoStack.Pop();
                // The CreateOpposite result is stored, not the popped frame, so a later Undo
                // returns the frame that reverses this one.
                this.undoStack.Push(frame.CreateOpposite());
                return frame;
            }
            // Returns null when the stack is empty, so callers must check.
            return null;
        }

        public IStackFrame Undo()
        {
            if (this.CanUndo)
            {
                IStackFrame frame = this.undoStack.Pop();
                this.redoStack.Push(frame.CreateOpposite());
                return frame;
            }
            return null;
        }

        // Fields
        private Stack<IStackFrame> redoStack = new Stack<IStackFrame>();
        private Stack<IStackFrame> undoStack = new Stack<IStackFrame>();
    }
}
