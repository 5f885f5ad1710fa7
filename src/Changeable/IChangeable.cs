/*
 * Contract for objects that raise a Changed event carrying ChangeEventArgs.
 */
using System;

namespace ASPhere.Changeable
{
    public interface IChangeable
    {
        event EventHandler<ChangeEventArgs> Changed;
    }

}
