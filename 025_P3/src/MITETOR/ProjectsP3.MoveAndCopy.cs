/*
 * Adds two context-menu handlers to the navigation tree that move or copy the selected records,
 * with all their descendants, into another project. Both handlers follow the same path: read the
 * tree selection, widen it level by level with XPO queries over XpoDefault.Session, then show a
 * Project_Selektor dialog and write changes only when it returns OK. Moving changes the project of
 * the existing records. Copying builds a new typed object for each record and rewires parent links
 * through a map, so the copied records keep the same tree shape as the source records. The two
 * handlers share only NavigationTree and the default XPO session.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using K3Daten;
using K3ExtendedSearch;
using k3Projects;
using KursOrganizer;
using ControlContainer = System.Windows.Forms.Control;
using Image = System.Drawing.Image;
using DevExpress.XtraGrid.Columns;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using Control = System.Windows.Forms.Control;
using DevExpress.XtraLayout;

#endregion

namespace MITETOR
{
    public partial class ProjectsP3 : DevExpress.XtraEditors.XtraUserControl, IObserver
    {
        #region RighClick_Navigation

        /// <summary>
        /// Moves the selected tree records and every descendant to the project picked in the
        /// dialog. Moving only updates fields on the existing objects; no new records are created.
        /// Each record is saved on its own, so a failure partway leaves the earlier records already
        /// moved.
        /// </summary>
        private void zuAnderemProjektVerschiebenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nodes whose record is not a ProjectBaseTemplate are skipped by the as-check. If
            // nothing usable is selected, the expansion loop finds no children, and pressing OK in
            // the dialog changes nothing.
            var selectedNodes = NavigationTree.Selection;
            List<ProjectBaseTemplate> templatesToHandle = new List<ProjectBaseTemplate>();
            foreach (TreeListNode R in selectedNodes)
            {
                var entry = NavigationTree.GetDataRecordByNode(R) as ProjectBaseTemplate;
                if (entry != null)
                    templatesToHandle.Add(entry);
            }

            List<ProjectBaseTemplate> childNodes;
            // Gathers descendants one tree level per pass. Example: with A selected, pass one adds
            // A's children B and C, pass two adds B's child D, and pass three finds nothing and
            // ends the loop, leaving A, B, C, D. The !Contains test keeps a record from being
            // added twice, for instance when a parent and its child are both selected.
            while (true)
            {
                // Each pass queries all ProjectBaseTemplate records in the default session and
                // tests them against the current list.
                XPQuery<ProjectBaseTemplate> baseTables = new XPQuery<ProjectBaseTemplate>(XpoDefault.Session);
                childNodes = baseTables.Where(c => !templatesToHandle.Contains(c) && templatesToHandle.Contains(c.ReferenceToParent)).ToList();
                templatesToHandle.AddRange(childNodes);
                // The loop stops on the first pass that adds nothing. Adding an empty list just
                // before the test has no effect.
                if (childNodes.Count <= 0) break;
            }

            // The descendants are collected before the dialog opens, so the queries run even when
            // the user cancels. The using block disposes the dialog in both cases.
            using (Project_Selektor selektor = new Project_Selektor())
            {
                if (selektor.ShowDialog() == DialogResult.OK)
                {
                    foreach (var template in templatesToHandle)
                    {
                        // Only BaseProject and RunningNumber change, and RunningNumber is set to 0
                        // for every moved record. ReferenceToParent is not touched, so the moved
                        // subtree keeps its shape. A selected record whose parent was not selected
                        // still points to that parent.
                        template.BaseProject = selektor.SelectedProject;
                        template.RunningNumber = 0;
                        template.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected tree records and their descendants into the project picked in the
        /// dialog. It creates a new typed object per record and leaves the source records
        /// unchanged.
        /// </summary>
        private void zuAnderemProjektKopierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedNodes = NavigationTree.Selection;
            // Returns at once when the tree reports no selection.
            if (selectedNodes == null)
                return;
            List<ProjectBaseTemplate> templatesToHandle = new List<ProjectBaseTemplate>();
            foreach (TreeListNode R in selectedNodes)
            {
                var entry = NavigationTree.GetDataRecordByNode(R) as ProjectBaseTemplate;
                if (entry != null)
                    templatesToHandle.Add(entry);
            }

            List<ProjectBaseTemplate> childNodes;
            // Same level-by-level expansion as in the move handler. The breadth-first order it
            // produces is what the parent remapping further down depends on.
            while (true)
            {
                XPQuery<ProjectBaseTemplate> baseTables = new XPQuery<ProjectBaseTemplate>(XpoDefault.Session);
                childNodes = baseTables.Where(c => !templatesToHandle.Contains(c) && templatesToHandle.Contains(c.ReferenceToParent)).ToList();
                templatesToHandle.AddRange(childNodes);
                if (childNodes.Count <= 0) break;
            }

            using (Project_Selektor selektor = new Project_Selektor())
            {
                if (selektor.ShowDialog() == DialogResult.OK)
                {
                    // The list holds the selected records first and then their descendants, one
                    // tree level after another. Copies are created in that order, so a record's
                    // parent is copied before it. Each copy is noted by its source's BaseID.
                    // A source parent that was copied too is replaced by its copy; otherwise the copy
                    // keeps the source's parent reference.
                    Dictionary<Guid, ProjectBaseTemplate> copies = new Dictionary<Guid, ProjectBaseTemplate>();
                    // Example: if source parent P was copied earlier as P2, this returns P2. If
                    // the parent is the unselected parent of a selected top record, it is not in
                    // the map and is returned unchanged, so the copy hangs under the original
                    // parent. A null parent stays null.
                    Func<ProjectBaseTemplate, ProjectBaseTemplate> copyOfParent = parent => parent != null && copies.TryGetValue(parent.BaseID, out ProjectBaseTemplate copy) ? copy : parent;
                    foreach (var template in templatesToHandle)
                    {
                        // There is no default branch, so a type not listed among the cases is
                        // skipped without a copy and without a map entry.
                        switch (template.Type)
                        {
                            // Reference records are not copied and get no map entry. A child of a
                            // reference therefore has its parent resolved by copyOfParent to the
                            // original reference record.
                            case ProjectBaseTemplate.baseTemplateType.Reference:
                                break;

                            case ProjectBaseTemplate.baseTemplateType.Issue:
                                // The typed issue is loaded with the template's BaseID as key, so
                                // the template row and the issue share that key.
                                ProjectsIssue issue = XpoDefault.Session.GetObjectByKey<ProjectsIssue>(template.BaseID);
                                // The copy is built field by field rather than cloned.
                                ProjectsIssue issue1 = new ProjectsIssue();
                                // The sprint and the assigned-workers value are assigned directly
                                // from the source.
                                issue1.AssignedSprint = issue.AssignedSprint;
                                issue1.AssignedWorkers = issue.AssignedWorkers;
                                // The source's existing document and e-mail objects are added to
                                // the copy's collections. No new document or e-mail records are
                                // created here.
                                issue1.AttachedDocs.AddRange(issue.AttachedDocs);
                                issue1.AttachedEMail.AddRange(issue.AttachedEMail);
                                // Member details come from the target project's members. Each one
                                // is created in the source's session, linked to the copy and saved
                                // at once, before the copy itself is saved.
                                foreach (var member in selektor.SelectedProject.AttachedProjects)
                                {
                                    AttachedMembersToProjectDetails det1 = new AttachedMembersToProjectDetails(issue.Session);
                                    det1.LinkProjects = issue1;
                                    det1.LinkUser = member.LinkUser;
                                    det1.DisableEdit = member.DisableEdit;
                                    det1.DisableNew = member.DisableNew;
                                    det1.Save();
                                    issue1.AttachedProjectsDetails.Add(det1);
                                }
                                // These workers come from the source's own project members, unlike
                                // the member details above, which come from the target project.
                                foreach (var wokrer in issue.BaseProject.AttachedProjects.Select(x => x.LinkUser))
                                    issue1.AttachedWorkersFromDetails.Add(wokrer);
                                // The copy is placed in the project chosen in the dialog.
                                issue1.BaseProject = selektor.SelectedProject;
                                // The creation time is set to now, while the creator is kept from
                                // the source.
                                issue1.CreationDate = DateTime.Now;
                                issue1.Creator = issue.Creator;
                                issue1.Description = issue.Description;
                                issue1.DescriptionEN = issue.DescriptionEN;
                                issue1.Estimation = issue.Estimation;
                                issue1.Headline = issue.Headline;
                                issue1.HeadlineEN = issue.HeadlineEN;
                                issue1.KanbanStatus = issue.KanbanStatus;
                                // The copy's dynamic fields are built from the master field
                                // definitions of the source's project. The source record's own
                                // ProjectsDynamicFields are never read, so only definitions are
                                // carried over, not entered values.
                                foreach (var field in issue.BaseProject.ProjectsDynamicFieldsMaster)
                                {
                                    // Each field is created in the copy's session and tied to the
                                    // copy through ProjectsReference, in addition to being added
                                    // to its collection.
                                    tblDynamicFieldsForProjects newField = new tblDynamicFieldsForProjects(issue1.Session);
                                    newField.Description = field.Description;
                                    newField.DescriptionEN = field.DescriptionEN;
                                    newField.DescriptionFR = field.DescriptionFR;
                                    newField.DescriptionIT = field.DescriptionIT;
                                    newField.WorkflowGeneratorOnSaveForToDoList = field.WorkflowGeneratorOnSaveForToDoList;
                                    newField.listItems = field.listItems;
                                    newField.listItemsEN = field.listItemsEN;
                                    newField.listItemsFR = field.listItemsFR;
                                    newField.listItemsIT = field.listItemsIT;
                                    newField.isMutliSelectable = field.isMutliSelectable;
                                    newField.isRequired = field.isRequired;
                                    newField.ProjectsReference = issue1;
                                    newField.ResolvedTerm = field.ResolvedTerm;
                                    newField.valueType = field.valueType;
                                    newField.WorkInProgressTerm = field.WorkInProgressTerm;
                                    issue1.ProjectsDynamicFields.Add(newField);
                                }
                                // Because the list holds parents before children, any copied
                                // parent is already in the map at this point. Registering the copy
                                // before Save is enough, since later lookups only need the object
                                // reference.
                                issue1.ReferenceToParent = copyOfParent(issue.ReferenceToParent);
                                copies[template.BaseID] = issue1;
                                issue1.Type = issue.Type;

                                // Persists the copy. Its member details were saved earlier in the
                                // loop above.
                                issue1.Save();

                                break;

                            case ProjectBaseTemplate.baseTemplateType.Note:
                                // The note branch mirrors the issue branch step for step. Here the
                                // dynamic fields are created in the source note's session.
                                ProjectsNote note = XpoDefault.Session.GetObjectByKey<ProjectsNote>(template.BaseID);
                                ProjectsNote note1 = new ProjectsNote();
                                note1.AssignedSprint = note.AssignedSprint;
                                note1.AssignedWorkers = note.AssignedWorkers;
                                note1.AttachedDocs.AddRange(note.AttachedDocs);
                                note1.AttachedEMail.AddRange(note.AttachedEMail);
                                foreach (var member in selektor.SelectedProject.AttachedProjects)
                                {
                                    // Target-project members become details on the copy, saved
                                    // immediately.
                                    AttachedMembersToProjectDetails det1 = new AttachedMembersToProjectDetails(note.Session);
                                    det1.LinkProjects = note1;
                                    det1.LinkUser = member.LinkUser;
                                    det1.DisableEdit = member.DisableEdit;
                                    det1.DisableNew = member.DisableNew;
                                    det1.Save();
                                    note1.AttachedProjectsDetails.Add(det1);
                                }
                                // Workers are taken from the source note's project members.
                                foreach (var worker in note.BaseProject.AttachedProjects.Select(x => x.LinkUser))
                                    note1.AttachedWorkersFromDetails.Add(worker);
                                note1.BaseProject = selektor.SelectedProject;
                                note1.CreationDate = DateTime.Now;
                                note1.Creator = note.Creator;
                                note1.Description = note.Description;
                                note1.DescriptionEN = note.DescriptionEN;
                                note1.Estimation = note.Estimation;
                                note1.Headline = note.Headline;
                                note1.HeadlineEN = note.HeadlineEN;
                                note1.KanbanStatus = note.KanbanStatus;
                                // Field definitions again come from the source's project master
                                // list. No field values are copied.
                                foreach (var field in note.BaseProject.ProjectsDynamicFieldsMaster)
                                {
                                    tblDynamicFieldsForProjects newField = new tblDynamicFieldsForProjects(note.Session);
                                    newField.Description = field.Description;
                                    newField.DescriptionEN = field.DescriptionEN;
                                    newField.DescriptionFR = field.DescriptionFR;
                                    newField.DescriptionIT = field.DescriptionIT;
                                    newField.WorkflowGeneratorOnSaveForToDoList = field.WorkflowGeneratorOnSaveForToDoList;
                                    newField.listItems = field.listItems;
                                    newField.listItemsEN = field.listItemsEN;
                                    newField.listItemsFR = field.listItemsFR;
                                    newField.listItemsIT = field.listItemsIT;
                                    newField.isMutliSelectable = field.isMutliSelectable;
                                    newField.isRequired = field.isRequired;
                                    newField.ProjectsReference = note1;
                                    newField.ResolvedTerm = field.ResolvedTerm;
                                    newField.valueType = field.valueType;
                                    newField.WorkInProgressTerm = field.WorkInProgressTerm;
                                    note1.ProjectsDynamicFields.Add(newField);
                                }
                                // Remaps the parent and registers the copy for its descendants.
                                note1.ReferenceToParent = copyOfParent(note.ReferenceToParent);
                                copies[template.BaseID] = note1;
                                note1.Type = note.Type;

                                note1.Save();

                                break;
                            case ProjectBaseTemplate.baseTemplateType.Task:
                                // The task branch repeats the same steps and also copies the
                                // scheduling dates.
                                ProjectsTask task = XpoDefault.Session.GetObjectByKey<ProjectsTask>(template.BaseID);
                                ProjectsTask task1 = new ProjectsTask();
                                task1.AssignedSprint = task.AssignedSprint;
                                task1.AssignedWorkers = task.AssignedWorkers;
                                task1.AttachedDocs.AddRange(task.AttachedDocs);
                                task1.AttachedEMail.AddRange(task.AttachedEMail);
                                foreach (var member in selektor.SelectedProject.AttachedProjects)
                                {
                                    // Member details come from the target project, as in the other
                                    // branches.
                                    AttachedMembersToProjectDetails det1 = new AttachedMembersToProjectDetails(task.Session);
                                    det1.LinkProjects = task1;
                                    det1.LinkUser = member.LinkUser;
                                    det1.DisableEdit = member.DisableEdit;
                                    det1.DisableNew = member.DisableNew;
                                    det1.Save();
                                    task1.AttachedProjectsDetails.Add(det1);
                                }
                                // Workers come from the source task's project members.
                                foreach (var worker in task.BaseProject.AttachedProjects.Select(x => x.LinkUser))
                                    task1.AttachedWorkersFromDetails.Add(worker);
                                task1.BaseProject = selektor.SelectedProject;
                                task1.CreationDate = DateTime.Now;
                                task1.Creator = task.Creator;
                                task1.Description = task.Description;
                                task1.DescriptionEN = task.DescriptionEN;
                                task1.Estimation = task.Estimation;
                                task1.Headline = task.Headline;
                                task1.HeadlineEN = task.HeadlineEN;
                                task1.KanbanStatus = task.KanbanStatus;
                                // Only the master field definitions of the source's project are
                                // copied.
                                foreach (var field in task.BaseProject.ProjectsDynamicFieldsMaster)
                                {
                                    tblDynamicFieldsForProjects newField = new tblDynamicFieldsForProjects(task.Session);
                                    newField.Description = field.Description;
                                    newField.DescriptionEN = field.DescriptionEN;
                                    newField.DescriptionFR = field.DescriptionFR;
                                    newField.DescriptionIT = field.DescriptionIT;
                                    newField.WorkflowGeneratorOnSaveForToDoList = field.WorkflowGeneratorOnSaveForToDoList;
                                    newField.listItems = field.listItems;
                                    newField.listItemsEN = field.listItemsEN;
                                    newField.listItemsFR = field.listItemsFR;
                                    newField.listItemsIT = field.listItemsIT;
                                    newField.isMutliSelectable = field.isMutliSelectable;
                                    newField.isRequired = field.isRequired;
                                    newField.ProjectsReference = task1;
                                    newField.ResolvedTerm = field.ResolvedTerm;
                                    newField.valueType = field.valueType;
                                    newField.WorkInProgressTerm = field.WorkInProgressTerm;
                                    task1.ProjectsDynamicFields.Add(newField);
                                }
                                // Remaps the parent and registers the copy for later children.
                                task1.ReferenceToParent = copyOfParent(task.ReferenceToParent);
                                copies[template.BaseID] = task1;
                                task1.Type = task.Type;
                                // All three dates are copied unchanged. A source with a
                                // CompletionDate therefore yields a copy that carries the same
                                // completion date, even though its CreationDate is new.
                                task1.TaskDefiendStartDate = task.TaskDefiendStartDate;
                                task1.TaskLatestCompletionDate = task.TaskLatestCompletionDate;
                                task1.CompletionDate = task.CompletionDate;

                                task1.Save();

                                break;
                            case ProjectBaseTemplate.baseTemplateType.Survey:
                                // The survey branch repeats the common steps and also copies the
                                // ClassStorage values.
                                ProjectsSurvey survey = XpoDefault.Session.GetObjectByKey<ProjectsSurvey>(template.BaseID);
                                ProjectsSurvey survey1 = new ProjectsSurvey();
                                survey1.AssignedSprint = survey.AssignedSprint;
                                survey1.AssignedWorkers = survey.AssignedWorkers;
                                survey1.AttachedDocs.AddRange(survey.AttachedDocs);
                                survey1.AttachedEMail.AddRange(survey.AttachedEMail);
                                // Member details come from the target project.
                                foreach (var member in selektor.SelectedProject.AttachedProjects)
                                {
                                    AttachedMembersToProjectDetails det1 = new AttachedMembersToProjectDetails(survey.Session);
                                    det1.LinkProjects = survey1;
                                    det1.LinkUser = member.LinkUser;
                                    det1.DisableEdit = member.DisableEdit;
                                    det1.DisableNew = member.DisableNew;
                                    det1.Save();
                                    survey1.AttachedProjectsDetails.Add(det1);
                                }
                                // Workers come from the source survey's project members.
                                foreach (var worker in survey.BaseProject.AttachedProjects.Select(x => x.LinkUser))
                                    survey1.AttachedWorkersFromDetails.Add(worker);
                                survey1.BaseProject = selektor.SelectedProject;
                                survey1.CreationDate = DateTime.Now;
                                survey1.Creator = survey.Creator;
                                survey1.Description = survey.Description;
                                survey1.DescriptionEN = survey.DescriptionEN;
                                survey1.Estimation = survey.Estimation;
                                survey1.Headline = survey.Headline;
                                survey1.HeadlineEN = survey.HeadlineEN;
                                survey1.KanbanStatus = survey.KanbanStatus;
                                // Both ClassStorage values are assigned directly from the source.
                                survey1.ClassStorage = survey.ClassStorage;
                                survey1.ClassStorageEN = survey.ClassStorageEN;
                                // Field definitions come from the source's project master list.
                                foreach (var field in survey.BaseProject.ProjectsDynamicFieldsMaster)
                                {
                                    tblDynamicFieldsForProjects newField = new tblDynamicFieldsForProjects(survey.Session);
                                    newField.Description = field.Description;
                                    newField.DescriptionEN = field.DescriptionEN;
                                    newField.DescriptionFR = field.DescriptionFR;
                                    newField.DescriptionIT = field.DescriptionIT;
                                    newField.WorkflowGeneratorOnSaveForToDoList = field.WorkflowGeneratorOnSaveForToDoList;
                                    newField.listItems = field.listItems;
                                    newField.listItemsEN = field.listItemsEN;
                                    newField.listItemsFR = field.listItemsFR;
                                    newField.listItemsIT = field.listItemsIT;
                                    newField.isMutliSelectable = field.isMutliSelectable;
                                    newField.isRequired = field.isRequired;
                                    newField.ProjectsReference = survey1;
                                    newField.ResolvedTerm = field.ResolvedTerm;
                                    newField.valueType = field.valueType;
                                    newField.WorkInProgressTerm = field.WorkInProgressTerm;
                                    survey1.ProjectsDynamicFields.Add(newField);
                                }
                                // Remaps the parent and registers the copy so the survey's
                                // descendants attach to it.
                                survey1.ReferenceToParent = copyOfParent(survey.ReferenceToParent);
                                copies[template.BaseID] = survey1;
                                survey1.Type = survey.Type;

                                survey1.Save();
                                break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
