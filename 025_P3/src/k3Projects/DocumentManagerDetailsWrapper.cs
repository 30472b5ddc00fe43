using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;

namespace k3Projects
{
    /// <summary>
    /// The right side of the projects screen: the opened project items, offers, billing, documents
    /// and the Gantt chart as tabs of tabbedView1.
    /// </summary>
    public class DocumentManagerDetailsWrapper : XtraUserControl
    {
        private readonly DocumentManager documentManager1;
        public TabbedView tabbedView1;

        public DocumentManagerDetailsWrapper()
        {
            tabbedView1 = new TabbedView();
            documentManager1 = new DocumentManager();
            documentManager1.View = tabbedView1;
            documentManager1.ContainerControl = this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                documentManager1.Dispose();
                tabbedView1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
