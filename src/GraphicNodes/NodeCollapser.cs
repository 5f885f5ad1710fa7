using System.Drawing;

namespace ASPhere.GraphicNodes
{
    /// <summary>
    /// This class should be used when collapsing and expanding graphic nodes in the
    /// RootNodesViewer. It will equip the collapsed node with the additional information
    /// about where it's child nodes are (in the graphic element picture) and the fact if
    /// it is collapsed or not. The instances of this class should be put in <see cref="NodeCollapsers"/>
    /// class once a node has been collapsed.
    /// </summary>
    /// <remarks>
    /// This class is later used to determine which child nodes belong to a collapsed
    /// node when it is expanded.
    /// </remarks>
    public class NodeCollapser
    {
        /// <summary>
        /// The field is public and writable, while GraphicElement only reads it, so reassigning the
        /// field also changes what GraphicElement returns.
        /// </summary>
        public GraphicElementInfo graphicElement;
        Point location;
        /// <summary>
        /// A new instance starts not collapsed, with Location at Point.Empty (0, 0), until the
        /// setters are used.
        /// </summary>
        bool collapsed;

        /// <summary>
        /// Tells if the node has already been collapsed.
        /// </summary>
        public bool Collapsed
        {
            get { return collapsed; }
            set { collapsed = value; }
        }
        /// <summary>
        /// Determines where to visualize the expanded child nodes of the collapsed graphic element.
        /// </summary>
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }
        /// <summary>
        /// Represents the graphic element.
        /// </summary>
        public GraphicElementInfo GraphicElement
        {
            get { return graphicElement; }
        }

        /// <summary>
        /// grInfo is stored as given; null is not rejected here.
        /// </summary>
        public NodeCollapser(GraphicElementInfo grInfo)
        {
            graphicElement = grInfo;
        }

        
    }
}
