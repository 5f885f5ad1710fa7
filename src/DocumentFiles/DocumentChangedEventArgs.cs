/*
 * Carries the elements involved in a document change; the array is stored as passed, not copied.
 */
namespace ASPhere.DocumentFiles
{
    public class DocumentChangedEventArgs
    {
        private ElementInfo[] elements;
        public ElementInfo[] Elements { get { return elements; } }

        public DocumentChangedEventArgs(ElementInfo[] elems)
        {
            elements = elems;
        }
    }
}
