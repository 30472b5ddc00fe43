/*
 * Persisted project note; the only behaviour added to the base template is the override that names
 * ProjectsNote as the information-states class.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Notiz eines Projekts.
    /// </summary>
    public class ProjectsNote : ProjectBaseTemplate
    {
        public ProjectsNote(Session session) : base(session) { }
        public ProjectsNote() : base(Session.DefaultSession) { }


        protected override ProjectInformationStates.propClass InformationStatesClass
        {
            get { return ProjectInformationStates.propClass.ProjectsNote; }
        }
    }
}
