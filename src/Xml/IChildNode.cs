/*
 * A tree node that exposes its parent and reports its depth.
 */
namespace ASPhere.Xml
{
    public interface IChildNode
    {
        IChildNodesParent Parent { get; }
        int GetLevel();
    }    
}
