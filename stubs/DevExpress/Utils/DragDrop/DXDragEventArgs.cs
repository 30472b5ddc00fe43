// Stand-in for DevExpress.Utils.DragDrop (drag-and-drop arguments of a tree list: node under the mouse and where a drop would go), written from this repo's callers.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils.DragDrop
{
    public enum DragInsertPosition { None, AsChild, Before, After }

    public class DXDragEventArgs
    {
        internal DXDragEventArgs(DragEventArgs source, int x, int y, DragInsertPosition position, TreeListNode targetNode)
        {
            X = x;
            Y = y;
            DragInsertPosition = position;
            TargetNode = targetNode;
        }

        /// <summary>The mouse position in the control's client coordinates.</summary>
        public int X { get; }
        public int Y { get; }
        public DragInsertPosition DragInsertPosition { get; }
        public TreeListNode TargetNode { get; }
    }
}
