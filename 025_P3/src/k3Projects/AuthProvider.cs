using DevExpress.Xpo;
using K3Daten;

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
    }
}
