using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using K3Daten;
using MITETOR.classes;

namespace k3Projects
{
    /// <summary>
    /// Who works in P3 and through which session: set by the main window after the login.
    /// </summary>
    public static class AuthProvider
    {
        public enum supportedLanguages { German, English, Source }

        /// <summary>
        /// The address-book entry of the logged-in user.
        /// </summary>
        public static tblTeilnehmer LoggedInPerson;

        /// <summary>
        /// The session that the project screens read and write through.
        /// </summary>
        public static Session UsedSession;

        /// <summary>
        /// The language of the project texts; Source when the program runs in another language than German.
        /// </summary>
        public static supportedLanguages Language = supportedLanguages.German;

        /// <summary>
        /// The projects the logged-in user may open: all of them for a project administrator (or when
        /// nobody is logged in), else those the user is attached to as a member.
        /// </summary>
        public static List<Projects> AllowedProjects
        {
            get
            {
                List<Projects> projects = new XPQuery<Projects>(UsedSession).ToList();
                if (LoggedInPerson == null || Benutzerrechte.Instance().UserPropertiesFile.ProjectsAdmin)
                    return projects;
                return projects.Where(p => p.AttachedProjects.Any(m => m.LinkUser != null && m.LinkUser.TNID == LoggedInPerson.TNID)).ToList();
            }
        }

        /// <summary>
        /// The projects of the customer chosen for new projects (ProjectTransferInformations.SelectedTeilnehmerForProjectCreation).
        /// </summary>
        public static List<Projects> CustomerProjects
        {
            get { return CustomerProjectsMitSession(UsedSession); }
        }

        public static List<Projects> CustomerProjectsMitSession(Session session)
        {
            return CustomerProjectsByGivenReference(ProjectTransferInformations.SelectedTeilnehmerForProjectCreation, session);
        }

        /// <summary>
        /// The projects whose customer reference (AttachedTeilnehmerForProjectReference) is the given
        /// customer; none without a customer.
        /// </summary>
        public static List<Projects> CustomerProjectsByGivenReference(tblTeilnehmer customer, Session session)
        {
            if (customer == null)
                return new List<Projects>();
            int tnid = customer.TNID;
            return new XPQuery<Projects>(session).ToList()
                .Where(p => p.AttachedTeilnehmerForProjectReference.Any(t => t.TNID == tnid)).ToList();
        }
    }
}
