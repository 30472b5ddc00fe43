/*
 * Persisted project issue that adds nothing to the project base template except reporting
 * ProjectsIssue as its information-states class through the overridden property.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Issue (Vorgang, Problem) eines Projekts.
    /// </summary>
    public class ProjectsIssue : ProjectBaseTemplate
    {
        public ProjectsIssue(Session session) : base(session) { }
        public ProjectsIssue() : base(Session.DefaultSession) { }


        protected override ProjectInformationStates.propClass InformationStatesClass
        {
            get { return ProjectInformationStates.propClass.ProjectsIssue; }
        }
    }
}
