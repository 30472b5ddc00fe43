/*
 * Creates task, issue and appointment records under a parent project and gives each one copies of
 * the parent's per-user member settings and dynamic field definitions. Each method resolves an
 * optional template reference, fills the header fields (creation time, current user, template,
 * parent project) and saves. It then walks the parent's AttachedProjects and
 * ProjectsDynamicFieldsMaster to build new child objects pointing at the new item, appends the
 * parent's AttachedWorkers and saves again. The methods differ in which XPO session they create
 * objects in and in which children they save one by one, and AddProjectsAppointmentCustomData
 * skips the header step to fill an appointment the caller built.
 */
using DevExpress.Xpo;

namespace K3Daten.ProjectHelper
{
    public static class ProjectsHelpers
    {
        /// <summary>
        /// Builds a ProjectsTask under MainProject. The task itself is created in the passed
        /// session, while its template lookup, member details and dynamic fields use
        /// MainProject.Session; the saved task is returned with its copied collections.
        /// </summary>
        public static ProjectsTask AddProjectsTask(Projects MainProject, System.Guid referenceTo, Session session)
        {
            // Stays null when referenceTo is Guid.Empty, so a task created without a template gets
            // a null ReferenceToParent; any other Guid is turned into its default hyphenated
            // string form and looked up.
            ProjectBaseTemplate createdFrom = null;
            if (referenceTo != System.Guid.Empty)
                createdFrom = dbLookUp.getProjectBaseTemplateByID(referenceTo.ToString(), MainProject.Session);
            ProjectsTask newItem = new ProjectsTask(session);
            // DateTime.Now gives the local time of the running machine, not UTC.
            newItem.CreationDate = System.DateTime.Now;
            newItem.Creator = login_helper.GetUser;
            newItem.ReferenceToParent = createdFrom;
            newItem.BaseProject = MainProject;
            // First save stores the header fields before the loops below hang child objects on
            // newItem.
            newItem.Save();


            // Copies each member entry of the parent, so a parent with three attached members
            // yields three new AttachedMembersToProjectDetails rows with the same user and the
            // same DisableEdit and DisableNew flags, linked to the new task instead of the parent;
            // an empty AttachedProjects leaves the task with no member details.
            foreach (var item in MainProject.AttachedProjects)
            {
                AttachedMembersToProjectDetails newMemberDetails = new AttachedMembersToProjectDetails(MainProject.Session);
                newMemberDetails.LinkProjects = newItem;
                newMemberDetails.LinkUser = item.LinkUser;
                newMemberDetails.DisableEdit = item.DisableEdit;
                newMemberDetails.DisableNew = item.DisableNew;
                newMemberDetails.Save();
                newItem.AttachedProjectsDetails.Add(newMemberDetails);
            }
            // Adds the parent's worker objects themselves rather than new copies, so the task and
            // the parent refer to the same workers.
            newItem.AttachedWorkersFromDetails.AddRange(MainProject.AttachedWorkers);

            // Clones every dynamic field definition of the parent: the four description and list
            // item variants, the value type, the required and multi-select flags and the two state
            // terms are copied, and ProjectsReference points at the new task. In this method the
            // field objects are only added to ProjectsDynamicFields, not saved one by one before
            // the final Save.
            foreach (var item in MainProject.ProjectsDynamicFieldsMaster)
            {
                tblDynamicFieldsForProjects newItemDynamicFieldsForProjects = new tblDynamicFieldsForProjects(MainProject.Session);
                newItemDynamicFieldsForProjects.Description = item.Description;
                newItemDynamicFieldsForProjects.DescriptionEN = item.DescriptionEN;
                newItemDynamicFieldsForProjects.DescriptionFR = item.DescriptionFR;
                newItemDynamicFieldsForProjects.DescriptionIT = item.DescriptionIT;
                newItemDynamicFieldsForProjects.isMutliSelectable = item.isMutliSelectable;
                newItemDynamicFieldsForProjects.isRequired = item.isRequired;
                newItemDynamicFieldsForProjects.listItems = item.listItems;
                newItemDynamicFieldsForProjects.listItemsEN = item.listItemsEN;
                newItemDynamicFieldsForProjects.listItemsFR = item.listItemsFR;
                newItemDynamicFieldsForProjects.listItemsIT = item.listItemsIT;
                newItemDynamicFieldsForProjects.valueType = item.valueType;
                newItemDynamicFieldsForProjects.ProjectsReference = newItem;
                newItemDynamicFieldsForProjects.WorkInProgressTerm = item.WorkInProgressTerm;
                newItemDynamicFieldsForProjects.ResolvedTerm = item.ResolvedTerm;
                newItem.ProjectsDynamicFields.Add(newItemDynamicFieldsForProjects);
            }

            // Second save stores the task again after its collections have been filled.
            newItem.Save();
            return newItem;
        }

        /// <summary>
        /// Same steps as AddProjectsTask for an issue, but the issue is created in
        /// MainProject.Session and the member details in the passed session, and every copied
        /// dynamic field is saved as it is created.
        /// </summary>
        public static ProjectsIssue AddProjectsIssue(Projects MainProject, System.Guid referenceTo, Session session)
        {
            ProjectBaseTemplate createdFrom = null;
            if (referenceTo != System.Guid.Empty)
                createdFrom = dbLookUp.getProjectBaseTemplateByID(referenceTo.ToString(), MainProject.Session);
            ProjectsIssue newItem = new ProjectsIssue(MainProject.Session);
            newItem.CreationDate = System.DateTime.Now;
            newItem.Creator = login_helper.GetUser;
            newItem.ReferenceToParent = createdFrom;
            newItem.BaseProject = MainProject;
            newItem.Save();

            foreach (var item in MainProject.AttachedProjects)
            {
                AttachedMembersToProjectDetails newMemberDetails = new AttachedMembersToProjectDetails(session);
                newMemberDetails.LinkProjects = newItem;
                newMemberDetails.LinkUser = item.LinkUser;
                newMemberDetails.DisableEdit = item.DisableEdit;
                newMemberDetails.DisableNew = item.DisableNew;
                newMemberDetails.Save();
                newItem.AttachedProjectsDetails.Add(newMemberDetails);
            }
            newItem.AttachedWorkersFromDetails.AddRange(MainProject.AttachedWorkers);

            foreach (var item in MainProject.ProjectsDynamicFieldsMaster)
            {
                tblDynamicFieldsForProjects newItemDynamicFieldsForProjects = new tblDynamicFieldsForProjects(MainProject.Session);
                newItemDynamicFieldsForProjects.Description = item.Description;
                newItemDynamicFieldsForProjects.DescriptionEN = item.DescriptionEN;
                newItemDynamicFieldsForProjects.DescriptionFR = item.DescriptionFR;
                newItemDynamicFieldsForProjects.DescriptionIT = item.DescriptionIT;
                newItemDynamicFieldsForProjects.isMutliSelectable = item.isMutliSelectable;
                newItemDynamicFieldsForProjects.isRequired = item.isRequired;
                newItemDynamicFieldsForProjects.listItems = item.listItems;
                newItemDynamicFieldsForProjects.listItemsEN = item.listItemsEN;
                newItemDynamicFieldsForProjects.listItemsFR = item.listItemsFR;
                newItemDynamicFieldsForProjects.listItemsIT = item.listItemsIT;
                newItemDynamicFieldsForProjects.valueType = item.valueType;
                newItemDynamicFieldsForProjects.ProjectsReference = newItem;
                newItemDynamicFieldsForProjects.WorkInProgressTerm = item.WorkInProgressTerm;
                newItemDynamicFieldsForProjects.ResolvedTerm = item.ResolvedTerm;
                newItemDynamicFieldsForProjects.Save();
                newItem.ProjectsDynamicFields.Add(newItemDynamicFieldsForProjects);
            }

            newItem.Save();
            return newItem;
        }

        /// <summary>
        /// Creates an appointment after re-reading the parent project by its ProjectID in the
        /// passed session, so the appointment, its member details and its dynamic fields all belong
        /// to that session even when _MainProject was loaded elsewhere.
        /// </summary>
        public static ProjectsAppointment AddProjectsAppointment(Projects _MainProject, System.Guid referenceTo, Session session)
        {
            // GetObjectByKey returns null when no project with that key exists in session, and the
            // first access to MainProject.Session then throws a NullReferenceException; callers
            // must pass a project stored under that key.
            Projects MainProject = session.GetObjectByKey<Projects>(_MainProject.ProjectID);
            ProjectBaseTemplate createdFrom = null;
            if (referenceTo != System.Guid.Empty)
                createdFrom = dbLookUp.getProjectBaseTemplateByID(referenceTo.ToString(), MainProject.Session);
            ProjectsAppointment newItem = new ProjectsAppointment(MainProject.Session);
            newItem.CreationDate = System.DateTime.Now;
            newItem.Creator = login_helper.GetUser;
            newItem.ReferenceToParent = createdFrom;
            newItem.BaseProject = MainProject;
            newItem.Save();
            // Member details built in this loop are only added to AttachedProjectsDetails, unlike
            // the task and issue methods where each one is saved before being added.
            foreach (var item in MainProject.AttachedProjects)
            {
                AttachedMembersToProjectDetails newMemberDetails = new AttachedMembersToProjectDetails(MainProject.Session);
                newMemberDetails.LinkProjects = newItem;
                newMemberDetails.LinkUser = item.LinkUser;
                newMemberDetails.DisableEdit = item.DisableEdit;
                newMemberDetails.DisableNew = item.DisableNew;
                newItem.AttachedProjectsDetails.Add(newMemberDetails);
            }
            newItem.AttachedWorkersFromDetails.AddRange(MainProject.AttachedWorkers);


            foreach (var item in MainProject.ProjectsDynamicFieldsMaster)
            {
                tblDynamicFieldsForProjects newItemDynamicFieldsForProjects = new tblDynamicFieldsForProjects(MainProject.Session);
                newItemDynamicFieldsForProjects.Description = item.Description;
                newItemDynamicFieldsForProjects.DescriptionEN = item.DescriptionEN;
                newItemDynamicFieldsForProjects.DescriptionFR = item.DescriptionFR;
                newItemDynamicFieldsForProjects.DescriptionIT = item.DescriptionIT;
                newItemDynamicFieldsForProjects.isMutliSelectable = item.isMutliSelectable;
                newItemDynamicFieldsForProjects.isRequired = item.isRequired;
                newItemDynamicFieldsForProjects.listItems = item.listItems;
                newItemDynamicFieldsForProjects.listItemsEN = item.listItemsEN;
                newItemDynamicFieldsForProjects.listItemsFR = item.listItemsFR;
                newItemDynamicFieldsForProjects.listItemsIT = item.listItemsIT;
                newItemDynamicFieldsForProjects.valueType = item.valueType;
                newItemDynamicFieldsForProjects.ProjectsReference = newItem;
                newItemDynamicFieldsForProjects.WorkInProgressTerm = item.WorkInProgressTerm;
                newItemDynamicFieldsForProjects.ResolvedTerm = item.ResolvedTerm;
                newItemDynamicFieldsForProjects.Save();
                newItem.ProjectsDynamicFields.Add(newItemDynamicFieldsForProjects);
            }

            newItem.Save();
            return newItem;
        }

        /// <summary>
        /// Completes an appointment the caller already built: it sets only Creator and saves,
        /// leaving CreationDate, ReferenceToParent and BaseProject as the caller set them, then
        /// copies the parent's members, workers and dynamic fields as AddProjectsAppointment does.
        /// The same appointment instance it received is returned.
        /// </summary>
        public static ProjectsAppointment AddProjectsAppointmentCustomData(Projects _MainProject, ProjectsAppointment appointment, Session session)
        {

            ProjectsAppointment newItem = appointment;
            newItem.Creator = login_helper.GetUser;
            newItem.Save();

            // Re-reading the parent by ProjectID in session makes the member and field objects
            // below belong to session; as in AddProjectsAppointment, a missing key leaves
            // MainProject null and the next line throws.
            Projects MainProject = session.GetObjectByKey<Projects>(_MainProject.ProjectID);
            foreach (var item in MainProject.AttachedProjects)
            {
                AttachedMembersToProjectDetails newMemberDetails = new AttachedMembersToProjectDetails(MainProject.Session);
                newMemberDetails.LinkProjects = newItem;
                newMemberDetails.LinkUser = item.LinkUser;
                newMemberDetails.DisableEdit = item.DisableEdit;
                newMemberDetails.DisableNew = item.DisableNew;
                newItem.AttachedProjectsDetails.Add(newMemberDetails);
            }
            newItem.AttachedWorkersFromDetails.AddRange(MainProject.AttachedWorkers);


            foreach (var item in MainProject.ProjectsDynamicFieldsMaster)
            {
                tblDynamicFieldsForProjects newItemDynamicFieldsForProjects = new tblDynamicFieldsForProjects(MainProject.Session);
                newItemDynamicFieldsForProjects.Description = item.Description;
                newItemDynamicFieldsForProjects.DescriptionEN = item.DescriptionEN;
                newItemDynamicFieldsForProjects.DescriptionFR = item.DescriptionFR;
                newItemDynamicFieldsForProjects.DescriptionIT = item.DescriptionIT;
                newItemDynamicFieldsForProjects.isMutliSelectable = item.isMutliSelectable;
                newItemDynamicFieldsForProjects.isRequired = item.isRequired;
                newItemDynamicFieldsForProjects.listItems = item.listItems;
                newItemDynamicFieldsForProjects.listItemsEN = item.listItemsEN;
                newItemDynamicFieldsForProjects.listItemsFR = item.listItemsFR;
                newItemDynamicFieldsForProjects.listItemsIT = item.listItemsIT;
                newItemDynamicFieldsForProjects.valueType = item.valueType;
                newItemDynamicFieldsForProjects.ProjectsReference = newItem;
                newItemDynamicFieldsForProjects.WorkInProgressTerm = item.WorkInProgressTerm;
                newItemDynamicFieldsForProjects.ResolvedTerm = item.ResolvedTerm;
                newItemDynamicFieldsForProjects.Save();
                newItem.ProjectsDynamicFields.Add(newItemDynamicFieldsForProjects);
            }

            // Final save after members, workers and dynamic fields have been attached.
            newItem.Save();
            return newItem;
        }

    }
}
