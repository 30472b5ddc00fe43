using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3ProjectMails
{
    /// <summary>
    /// A survey of a project (ProjectsSurvey) as a tab: its title and its questions with their answers,
    /// kept in the survey's ClassStorage as the XML of a table (Frage, Antwort). New surveys are made for
    /// a project (loadForm), existing ones are shown (LoadExistingData); "Speichern" writes it.
    /// </summary>
    public class ucCommonDataExtension : XtraUserControl
    {
        public Session ses;
        public ProjectBaseTemplate SelectedBaseTemplate;
        public Projects SelectedProject;

        private ProjectsSurvey survey;
        private DataTable questions;
        private readonly TextEdit txtHeadline = new TextEdit();
        private readonly GridControl gridControlQuestions = new GridControl();
        private readonly GridView gridViewQuestions = new GridView();
        private readonly SimpleButton btnSave = new SimpleButton { Text = "Speichern" };

        public ucCommonDataExtension()
        {
            gridControlQuestions.MainView = gridViewQuestions;
            gridControlQuestions.Dock = DockStyle.Fill;
            gridControlQuestions.AllowUserToAddRows = true;
            txtHeadline.Dock = DockStyle.Top;
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Click += btnSave_Click;
            Controls.Add(gridControlQuestions);
            Controls.Add(txtHeadline);
            Controls.Add(btnSave);
        }

        /// <summary>Prepares the table of questions and answers that the survey is edited in.</summary>
        public void LoadData()
        {
            questions = new DataTable("Survey");
            questions.Columns.Add("Frage", typeof(string));
            questions.Columns.Add("Antwort", typeof(string));
            gridControlQuestions.DataSource = questions;
        }

        /// <summary>A new survey of the project (under the selected item, if one is set).</summary>
        public void loadForm(Projects project)
        {
            SelectedProject = project;
            Text = "Neue Umfrage";
            txtHeadline.Text = "Umfrage";
        }

        /// <summary>Shows an existing survey.</summary>
        public void LoadExistingData(ProjectsSurvey existing)
        {
            survey = existing;
            if (questions == null) LoadData();
            txtHeadline.Text = existing.Headline;
            if (existing.ClassStorage != null && existing.ClassStorage.Length > 0)
            {
                questions.Clear();
                using (MemoryStream stream = new MemoryStream(existing.ClassStorage))
                    questions.ReadXml(stream);
            }
            gridControlQuestions.DataSource = null;
            gridControlQuestions.DataSource = questions;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            gridControlQuestions.EndEdit();
            if (survey == null)
            {
                if (SelectedProject == null) return;
                Session session = ses ?? SelectedProject.Session;
                survey = new ProjectsSurvey(session)
                {
                    Type = ProjectBaseTemplate.baseTemplateType.survey,
                    BaseProject = session.GetObjectByKey<Projects>(SelectedProject.ProjectID),
                    ReferenceToParent = SelectedBaseTemplate == null ? null : session.GetObjectByKey<ProjectBaseTemplate>(SelectedBaseTemplate.BaseID),
                    CreationDate = DateTime.Now,
                    Creator = Datenbank.Login.frm_login.Instance().User,
                };
                SelectedBaseTemplate = survey;
            }
            survey.Headline = txtHeadline.Text;
            using (MemoryStream stream = new MemoryStream())
            {
                questions.WriteXml(stream, XmlWriteMode.WriteSchema);
                survey.ClassStorage = stream.ToArray();
            }
            survey.Save();
            Text = survey.TemplateNumber + "-" + survey.Headline;
        }
    }
}
