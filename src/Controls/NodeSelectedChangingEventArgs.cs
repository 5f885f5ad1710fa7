/*
 * Carries the element about to become selected, the one selected now, and a writable flag that a
 * handler can clear to object to the change.
 */
using System;
using ASPhere.GraphicNodes;

namespace ASPhere.Controls {
    public class NodeSelectedChangingEventArgs : EventArgs {
        
        private ElementInfo newSelNode;
        private ElementInfo oldSelNode;
        
        public ElementInfo NewSelectedNode {
            get { return newSelNode; }
        }

        public ElementInfo OldSelectedNode {
            get { return oldSelNode; }
        }

        public bool DoSelect {
            get { return doSelect; }
            set { doSelect = value; }
        }
        
        /// <summary>
        /// Starts true, so it reads false only after some handler assigns it.
        /// </summary>
        private bool doSelect = true;


        public NodeSelectedChangingEventArgs(ElementInfo newGrNode, ElementInfo oldGrNode) {
            newSelNode = newGrNode;
            oldSelNode = oldGrNode;

        }

    }
}
