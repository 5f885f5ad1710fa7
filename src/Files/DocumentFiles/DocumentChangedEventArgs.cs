/*
 * Carries the array of element infos affected by a document change to event handlers.
 */
namespace ASPhere.Files.DocumentFiles
{
	public class DocumentChangedEventArgs
	{
		private ElementInfo[] elements;
		public ElementInfo[] Elements
		{
			get { return elements; }
		}

		public DocumentChangedEventArgs(ElementInfo[] elems)
		{
			elements = elems;
		}
	}
}
