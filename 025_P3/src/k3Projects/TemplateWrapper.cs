using DevExpress.XtraEditors;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// A window showing one project item. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class TemplateWrapper : XtraForm
    {
        public TemplateWrapper(ProjectBaseTemplate template)
        {
        }
    }
}
