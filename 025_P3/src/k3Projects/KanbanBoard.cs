using DevExpress.XtraEditors;

namespace k3Projects
{
    /// <summary>
    /// The "Kanban" tile of the main window. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class KanbanBoard : XtraUserControl
    {
        public KanbanBoard(bool ownTasksOnly)
        {
        }
    }
}
