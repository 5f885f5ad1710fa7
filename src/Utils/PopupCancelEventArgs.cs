using System.ComponentModel;

namespace ASPhere.Utils
{
    /// <summary>
    /// The data of a popup about to be cancelled; the program hands none on.
    /// </summary>
    public class PopupCancelEventArgs : CancelEventArgs
    {
    }
}
