using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Dialog that picks one of the open projects the user may see; after OK it stands in
    /// <see cref="SelectedProject"/>, read through the default session.
    /// </summary>
    public class Project_Selektor : XtraForm
    {
        public Projects SelectedProject;
        private readonly LookUpEdit lookUpProjects = new LookUpEdit();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public Project_Selektor()
        {
            Text = "Projekt auswählen";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(400, 90);

            Guid[] allowed = AuthProvider.AllowedProjects.Select(p => p.ProjectID).ToArray();
            lookUpProjects.Name = "lookUpProjects";
            lookUpProjects.Properties.ValueMember = "ProjectID";
            lookUpProjects.Properties.DisplayMember = "Headline";
            lookUpProjects.Properties.DataSource = new XPQuery<Projects>(XpoDefault.Session).ToList()
                .Where(p => !p.ClosedProject && allowed.Contains(p.ProjectID)).OrderBy(p => p.Headline).ToList();
            lookUpProjects.Dock = DockStyle.Top;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(lookUpProjects);
            Controls.Add(buttons);
            Padding = new Padding(8);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedProject = (Projects)lookUpProjects.Properties.GetRowByKeyValue(lookUpProjects.EditValue);
            if (SelectedProject == null) return;
            DialogResult = DialogResult.OK;
        }
    }
}
