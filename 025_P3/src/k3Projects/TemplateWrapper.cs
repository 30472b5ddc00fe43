using System.Windows.Forms;
using DevExpress.XtraEditors;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// A window showing one project item: the item's tab (ProjectsMDIChild) on its own.
    /// </summary>
    public class TemplateWrapper : XtraForm
    {
        public TemplateWrapper(ProjectBaseTemplate template)
        {
            Text = template.TemplateNumber + "-" + template.Headline;
            ClientSize = new System.Drawing.Size(640, 560);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new ProjectsMDIChild(template, true) { Dock = DockStyle.Fill });
        }
    }
}
