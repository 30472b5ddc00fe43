// Stand-in for the drag-and-drop arguments of DevExpress.XtraTreeList (node under the mouse and where a drop would go; the only caller, 025 ProjectsP3.NavigationTree.cs, finds them through its XtraTreeList using), written from this repo's callers.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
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
