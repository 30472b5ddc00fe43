using DevExpress.XtraBars.FluentDesignSystem;
using K3Daten;
using k3Projects;

namespace P3
{
    public partial class P3_MainForm : FluentDesignForm, ISubject, Ip3ProjectConnector
    {
        /// <summary>
        /// Customer-specific adjustments of the main window, made once the start-up loads are done. This
        /// delivery holds none.
        /// </summary>
        private void AdHocCustomizations()
        {
        }
    }
}
