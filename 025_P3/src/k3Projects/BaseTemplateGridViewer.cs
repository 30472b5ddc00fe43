using DevExpress.XtraEditors;

namespace k3Projects
{
    /// <summary>
    /// The "Aufgabenliste" tile of the main window: the project items as a list. Written under issue 8; here
    /// only what the main window calls.
    /// </summary>
    public class BaseTemplateGridViewer : XtraUserControl
    {
        public enum Caller { Other }

        public BaseTemplateGridViewer(Caller caller)
        {
        }
    }
}
