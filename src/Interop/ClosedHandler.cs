using System;
using System.Runtime.Remoting;

namespace ASPhere.Interop
{
    /// <summary>
    /// Handler of closed event
    /// </summary>
    [Serializable()]
    public delegate void ClosedHandler();
}
