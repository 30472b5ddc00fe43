using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// The tab of an opened project item: a layout holding the item's viewer (BaseTemplateViewer).
    /// A tab opened while a workspace is restored stays hidden until it is first activated
    /// (MakeAllVisibleAfterInit).
    /// </summary>
    public class ProjectsMDIChild : XtraUserControl
    {
        public ProjectBaseTemplate InternalTemplate;
        private readonly LayoutControl layoutControl1 = new LayoutControl();
        private readonly BaseTemplateViewer baseTemplateViewer1;

        public ProjectsMDIChild(ProjectBaseTemplate template, bool showAtOnce = false)
        {
            InternalTemplate = template;
            layoutControl1.Dock = DockStyle.Fill;
            baseTemplateViewer1 = new BaseTemplateViewer(template) { Dock = DockStyle.Fill, Visible = showAtOnce };
            layoutControl1.Controls.Add(baseTemplateViewer1);
            Controls.Add(layoutControl1);
        }

        /// <summary>Shows the item's viewer (the tab is active now).</summary>
        public void MakeAllVisibleAfterInit()
        {
            baseTemplateViewer1.Visible = true;
        }

        /// <summary>Shows the item in the language now chosen (AuthProvider.Language).</summary>
        public void TriggerChangeLanguage()
        {
            baseTemplateViewer1.ChangeLanguage();
        }
    }
}
