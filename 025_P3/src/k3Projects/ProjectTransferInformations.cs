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
    }
}
