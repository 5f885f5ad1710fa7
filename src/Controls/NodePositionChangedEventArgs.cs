/*
 * Carries a graphic node with the position it held before a move and the one it holds after. All
 * three values are fixed by the constructor and only read afterwards.
 */
using System;
using ASPhere.GraphicNodes;

namespace ASPhere.Controls {
    public class NodePositionChangedEventArgs : EventArgs {
        private int oldPosition;
        private GraphicElementInfo grElInfo;
        private int newPosition;

        public int OldPosition {
            get {
                return oldPosition;
            }
        }
        
        public int NewPosition {
            get {
                return newPosition;
            }
        } 

        public GraphicElementInfo GraphicNode {
            get {
                return grElInfo;
            }
        }

        /// <summary>
        /// The old position comes before the new one here, so swapped arguments would silently
        /// reverse the move.
        /// </summary>
        public NodePositionChangedEventArgs(GraphicElementInfo grNode, int oldPosition, int newPosition) {
            grElInfo = grNode;
            this.newPosition = newPosition;
            this.oldPosition = oldPosition;
        }


    }
}
