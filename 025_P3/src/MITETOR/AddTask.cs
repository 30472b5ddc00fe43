/*
 * Builds a task or issue editor in code and works in a unit of work of its own, which is disposed
 * with the form. The two public constructors only choose task or issue mode and whether the
 * project can be chosen. The private constructor lists the open projects that AuthProvider allows,
 * loads the parent choices for the chosen project and, when editing, copies the stored item into
 * the fields. btnOK_Click checks the project and title, builds a new item with the project's
 * detail fields and member entries, writes the field values and commits. After DialogResult.OK,
 * callers read InternalTask or InternalIssue and SelectedBasetemplateOnNew.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using K3Daten;
using k3Projects;
using static k3Projects.BaseTemplateViewer;

namespace MITETOR
{
    /// <summary>
    /// Dialog that creates a task or an issue, or edits a task. It works in a unit of work of its own:
    /// a new item gets the project's detail fields and one member entry per project member, and with OK
    /// everything is committed; the item then stands in InternalTask or InternalIssue (its key also in
    /// SelectedBasetemplateOnNew). Without a project given, the project is chosen in the dialog.
    /// </summary>
    public class AddTask : XtraForm
    {
        private static string TLS_ProjektundTitelangeben = "Bitte wählen Sie ein Projekt und geben Sie einen Titel ein.";

        /// <summary>
        /// When editing, this holds the item loaded in the constructor; for a new task it is set in
        /// btnOK_Click. In both cases the object lives in this dialog's unit of work.
        /// </summary>
        public ProjectsTask InternalTask;
        public ProjectsIssue InternalIssue;
        /// <summary>
        /// This stays Guid.Empty until OK has committed an item.
        /// </summary>
        public Guid SelectedBasetemplateOnNew = Guid.Empty;

        /// <summary>
        /// Nothing reaches the database before the commit in btnOK_Click, so Cancel leaves it
        /// unchanged. Dispose releases this unit of work.
        /// </summary>
        private readonly UnitOfWork unitOfWork;
        private readonly bool isIssue;
        /// <summary>
        /// A dialog is in edit mode only when an existing item was passed in.
        /// </summary>
        private readonly bool isNew;
        private readonly LookUpEdit lookUpProject = new LookUpEdit();
        private readonly LookUpEdit lookUpParent = new LookUpEdit();
        private readonly TextEdit txtHeadline = new TextEdit();
        private readonly RichEditControl richDescription = new RichEditControl();
        private readonly SpinEdit spinEstimation = new SpinEdit();
        private readonly DateEdit dateStart = new DateEdit();
        private readonly DateEdit dateEnd = new DateEdit();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        /// <summary>A new task (task null) or the given task to edit, in the project, under the parent item.</summary>
        public AddTask(ProjectsTask task, Projects project, ProjectBaseTemplate parent = null)
            : this(false, task, project == null, project, parent)
        {
        }

        /// <summary>A new issue (issue null) in the project, under the parent item; with chooseProject the project is picked in the dialog.</summary>
        public AddTask(ProjectsIssue issue, bool chooseProject, Projects project, ProjectBaseTemplate parent = null)
            : this(true, issue, chooseProject || project == null, project, parent)
        {
        }

        /// <summary>
        /// The task constructor with a null project gives chooseProject true, so the project lookup
        /// is enabled. The issue constructor with chooseProject false and a given project locks the
        /// lookup on that project.
        /// </summary>
        private AddTask(bool issue, ProjectBaseTemplate existing, bool chooseProject, Projects project, ProjectBaseTemplate parent)
        {
            isIssue = issue;
            isNew = existing == null;
            unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            // An issue always gets the title Issue, whether it is new or not.
            Text = isIssue ? "Issue" : isNew ? "Neuer Task" : "Task bearbeiten";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 420);

            lookUpProject.Properties.ValueMember = "ProjectID";
            lookUpProject.Properties.DisplayMember = "Headline";
            Guid[] allowed = AuthProvider.AllowedProjects.Select(p => p.ProjectID).ToArray();
            // All projects are loaded into this unit of work and filtered in memory: they must not
            // be closed and must be among the allowed IDs, and they are sorted by headline.
            lookUpProject.Properties.DataSource = new XPQuery<Projects>(unitOfWork).ToList().Where(p => !p.ClosedProject && allowed.Contains(p.ProjectID)).OrderBy(p => p.Headline).ToList();
            // Every change of project rebuilds the parent list, so the parent choices always
            // belong to the chosen project.
            lookUpProject.EditValueChanged += (s, e) => FillParents();
            lookUpParent.Properties.ValueMember = "BaseID";
            lookUpParent.Properties.DisplayMember = "Headline";
            richDescription.Height = 120;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Projekt", lookUpProject);
            AddRow(table, "Unter", lookUpParent);
            AddRow(table, "Titel", txtHeadline);
            AddRow(table, "Beschreibung", richDescription);
            AddRow(table, "Aufwand (min)", spinEstimation);
            // Only tasks get the two date rows, because issues carry no dates.
            if (!isIssue)
            {
                AddRow(table, "Beginn", dateStart);
                AddRow(table, "Fertig bis", dateEnd);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(table);
            Controls.Add(buttons);

            if (project != null) lookUpProject.EditValue = project.ProjectID;
            lookUpProject.Enabled = chooseProject;
            FillParents();
            // The given parent is preselected unless it is the edited item itself. When editing,
            // the stored parent set further down replaces this choice anyway.
            if (parent != null && parent.BaseID != existing?.BaseID) lookUpParent.EditValue = parent.BaseID;

            if (!isNew)
            {
                // The item is loaded again by key into this dialog's unit of work, so changes to
                // it are committed with this unit of work.
                ProjectBaseTemplate own = unitOfWork.GetObjectByKey<ProjectBaseTemplate>(existing.BaseID);
                InternalTask = own as ProjectsTask;
                // At most one of the two fields is set, depending on the stored item's class.
                InternalIssue = own as ProjectsIssue;
                if (own.BaseProject != null) lookUpProject.EditValue = own.BaseProject.ProjectID;
                // An existing item keeps its project, and the parent list is rebuilt for that
                // project before the stored parent is set.
                lookUpProject.Enabled = false;
                FillParents();
                lookUpParent.EditValue = own.ReferenceToParent?.BaseID;
                txtHeadline.Text = own.Headline;
                // A description starting with "{" is loaded as RTF. Anything else is loaded as
                // plain text, and null becomes empty.
                if (!string.IsNullOrEmpty(own.Description) && own.Description.StartsWith("{"))
                    richDescription.RtfText = own.Description;
                else
                    richDescription.Text = own.Description ?? string.Empty;
                spinEstimation.Value = own.Estimation;
                if (InternalTask != null)
                {
                    // DateTime.MinValue stands for no date and shows as an empty editor.
                    // btnOK_Click turns an empty editor back into MinValue.
                    dateStart.EditValue = InternalTask.TaskDefiendStartDate == DateTime.MinValue ? (object)null : InternalTask.TaskDefiendStartDate;
                    dateEnd.EditValue = InternalTask.TaskLatestCompletionDate == DateTime.MinValue ? (object)null : InternalTask.TaskLatestCompletionDate;
                }
            }
        }

        /// <summary>
        /// The chosen ProjectID is turned back into the Projects object from the lookup's own list.
        /// The result is null when nothing is chosen.
        /// </summary>
        private Projects ChosenProject => lookUpProject.EditValue == null ? null : (Projects)lookUpProject.Properties.GetRowByKeyValue(lookUpProject.EditValue);

        /// <summary>The items of the chosen project that a new item can stand under.</summary>
        private void FillParents()
        {
            Projects project = ChosenProject;
            // Project headers are left out and the rest is ordered by RunningNumber. Without a
            // project, the list is empty.
            lookUpParent.Properties.DataSource = project == null ? new System.Collections.Generic.List<ProjectBaseTemplate>()
                : project.ProjectItems.Where(x => x.Type != ProjectBaseTemplate.baseTemplateType.projectHeader).OrderBy(x => x.RunningNumber).ToList();
        }

        /// <summary>The running number that the next item of a project gets (the highest so far plus one).</summary>
        public static int NextRunningNumber(Projects project)
        {
            // Items of every type count. For running numbers 3, 7 and 5 the result is 8; for a
            // project without items, DefaultIfEmpty(0) gives 1.
            return project.ProjectItems.Select(x => x.RunningNumber).DefaultIfEmpty(0).Max() + 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Projects project = ChosenProject;
            // Both checks happen before anything is created, so a rejected OK leaves the unit of
            // work unchanged.
            if (project == null || string.IsNullOrWhiteSpace(txtHeadline.Text))
            {
                XtraMessageBox.Show(this, TLS_ProjektundTitelangeben);
                return;
            }

            ProjectBaseTemplate item;
            if (isNew)
            {
                if (isIssue)
                    item = InternalIssue = new ProjectsIssue(unitOfWork) { Type = ProjectBaseTemplate.baseTemplateType.issue };
                else
                    item = InternalTask = new ProjectsTask(unitOfWork) { Type = ProjectBaseTemplate.baseTemplateType.task };
                item.BaseProject = project;
                // The number is computed from the project's items at the moment of saving.
                item.RunningNumber = NextRunningNumber(project);
                item.CreationDate = DateTime.Now;
                item.Creator = Datenbank.Login.frm_login.Instance().User;

                // A new item gets the project's detail fields and an entry for each project member.
                foreach (tblDynamicFieldsForProjectsMaster master in project.ProjectsDynamicFieldsMaster)
                {
                    // Each master field is copied value by value into a new field of the item,
                    // including the texts for every language and the list items.
                    item.ProjectsDynamicFields.Add(new tblDynamicFieldsForProjects(unitOfWork)
                    {
                        Description = master.Description,
                        DescriptionEN = master.DescriptionEN,
                        DescriptionFR = master.DescriptionFR,
                        DescriptionIT = master.DescriptionIT,
                        isMutliSelectable = master.isMutliSelectable,
                        isRequired = master.isRequired,
                        listItems = master.listItems,
                        listItemsEN = master.listItemsEN,
                        listItemsFR = master.listItemsFR,
                        listItemsIT = master.listItemsIT,
                        valueType = master.valueType,
                        WorkInProgressTerm = master.WorkInProgressTerm,
                        ResolvedTerm = master.ResolvedTerm,
                    });
                }
                // Each project member gets one detail entry with the same user and both disable
                // flags.
                foreach (AttachedMembersToProject member in project.AttachedProjects)
                {
                    item.AttachedProjectsDetails.Add(new AttachedMembersToProjectDetails(unitOfWork)
                    {
                        LinkUser = member.LinkUser,
                        DisableEdit = member.DisableEdit,
                        DisableNew = member.DisableNew,
                    });
                }
            }
            else
                item = (ProjectBaseTemplate)InternalTask ?? InternalIssue;

            // The parent is looked up by BaseID in this unit of work. An empty choice clears the
            // parent.
            item.ReferenceToParent = lookUpParent.EditValue == null ? null : unitOfWork.GetObjectByKey<ProjectBaseTemplate>(lookUpParent.EditValue);
            item.Headline = txtHeadline.Text;
            // The description is always saved as RTF, even when it was loaded as plain text.
            item.Description = richDescription.RtfText;
            item.Estimation = spinEstimation.Value;
            if (item is ProjectsTask task)
            {
                // An empty date editor is stored as DateTime.MinValue.
                task.TaskDefiendStartDate = dateStart.EditValue is DateTime start ? start : DateTime.MinValue;
                task.TaskLatestCompletionDate = dateEnd.EditValue is DateTime end ? end : DateTime.MinValue;
            }
            item.Save();
            // One commit writes the item together with its detail fields and member entries.
            unitOfWork.CommitChanges();
            SelectedBasetemplateOnNew = item.BaseID;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // The unit of work lives exactly as long as the form.
            if (disposing) unitOfWork.Dispose();
            base.Dispose(disposing);
        }
    }
}
