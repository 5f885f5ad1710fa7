/*
 * Delegate signature for handlers that receive a sender and ExpanderClickedEventArgs.
 */
namespace ASPhere.Controls
{
    public delegate void ExpanderClickedEventHandler(object sender, ExpanderClickedEventArgs e);
}
