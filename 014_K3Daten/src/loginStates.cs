/*
 * Persists one user login as an XPO object. Every property setter goes through SetPropertyValue,
 * so the session tracks each change. The database generates the integer key, and UserSession is
 * indexed so that rows can be found by their session GUID.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Anmeldung eines Benutzers (P3): Name, Anmelde- und Abmeldezeit, Sitzungs-Guid.
    /// </summary>
    public class loginStates : XPCustomObject
    {
        public loginStates(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to Session.DefaultSession, so it is saved through whatever data layer
        /// that session uses.
        /// </summary>
        public loginStates() : base(Session.DefaultSession) { }

        private int fautoID;
        [Key(true)]
        public int autoID
        {
            get { return fautoID; }
            set { SetPropertyValue<int>(nameof(autoID), ref fautoID, value); }
        }

        private string fLoginName;
        [Size(255)]
        public string LoginName
        {
            get { return fLoginName; }
            set { SetPropertyValue<string>(nameof(LoginName), ref fLoginName, value); }
        }

        private DateTime fLoginTime;
        public DateTime LoginTime
        {
            get { return fLoginTime; }
            set { SetPropertyValue<DateTime>(nameof(LoginTime), ref fLoginTime, value); }
        }

        /// <summary>
        /// Stays DateTime.MinValue until a value is assigned, because a DateTime cannot be null.
        /// </summary>
        private DateTime fLogOffTime;
        public DateTime LogOffTime
        {
            get { return fLogOffTime; }
            set { SetPropertyValue<DateTime>(nameof(LogOffTime), ref fLogOffTime, value); }
        }

        private Guid fUserSession;
        [Indexed]
        public Guid UserSession
        {
            get { return fUserSession; }
            set { SetPropertyValue<Guid>(nameof(UserSession), ref fUserSession, value); }
        }
    }
}
