using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// What the main window and the project screens hand each other: the calendar created at start-up and
    /// the project chosen in another screen.
    /// </summary>
    public static class ProjectTransferInformations
    {
        public static k3ProjectMails.Calendar InternalCalender;

        /// <summary>
        /// Set once the calendar has loaded its appointments; new appointments are made through it.
        /// </summary>
        public static bool CalenderModuleIsLoaded;

        public static Projects SelectedProjectFromParticipantsForm;

        /// <summary>
        /// The customer that new projects are made for.
        /// </summary>
        public static tblTeilnehmer SelectedTeilnehmerForProjectCreation;

        /// <summary>
        /// The hourly rates per work type (ProjectsSalaryItems), read through the session of the project screens.
        /// </summary>
        public static List<ProjectsSalaryItems> SaleryItems
        {
            get { return new XPQuery<ProjectsSalaryItems>(AuthProvider.UsedSession).ToList(); }
        }
    }
}
