/*
 * Frame contract: a bound object, Execute, and CreateOpposite returning another frame.
 */
namespace ASPhere
{
    public interface IStackFrame
    {
        object BoundObject { get; }

        void Execute();

        IStackFrame CreateOpposite();
    }
}
