/*
 * Stores one tracked request about course data as an XPO persistent object: the class it concerns,
 * a GUID string, a request status, a creation time, whether and when it was processed, and the
 * user. Every setter goes through SetPropertyValue, so the owning Session sees each change and
 * writes it on Save. Key(true) lets the data store generate the integer key.
 */
using DevExpress.Xpo;
using System;

namespace K3Daten
{
    public class KursRequestInformationStates : XPCustomObject
    {
        int _AutoID;
        /// <summary>
        /// autoID is generated by the database on first save, so a new, unsaved object still holds
        /// 0 here.
        /// </summary>
        [Key(true)]
        public int autoID
        {
            get
            {
                return _AutoID;
            }
            set
            {
                SetPropertyValue("autoID", ref _AutoID, value);
            }
        }
        propClass _PropertyClass;
        public propClass propertyClass
        {
            get
            {
                return _PropertyClass;
            }
            set
            {
                SetPropertyValue("propertyClass", ref _PropertyClass, value);
            }
        }


        requestStatus _Status;
        public requestStatus Status
        {
            get
            {
                return _Status;
            }
            set
            {
                SetPropertyValue("Status", ref _Status, value);
            }
        }

        /// <summary>
        /// This is a string rather than a Guid, and it has no Size attribute, so XPO maps it with
        /// its default string length.
        /// </summary>
        string _GuidToUse;
        public string guidToUse
        {
            get
            {
                return _GuidToUse;
            }
            set
            {
                SetPropertyValue("guidToUse", ref _GuidToUse, value);
            }
        }

        DateTime _TimeStamp;
        public DateTime timeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                SetPropertyValue("timeStamp", ref _TimeStamp, value);
            }
        }

        bool _Verarbeitet;
        public bool verarbeitet
        {
            get
            {
                return _Verarbeitet;
            }
            set
            {
                SetPropertyValue("verarbeitet", ref _Verarbeitet, value);
            }
        }

        /// <summary>
        /// verarbeitetAm keeps default(DateTime) until set, so an unprocessed record carries
        /// DateTime.MinValue here, not null.
        /// </summary>
        DateTime _VerarbeitetAm;
        public DateTime verarbeitetAm
        {
            get
            {
                return _VerarbeitetAm;
            }
            set
            {
                SetPropertyValue("verarbeitetAm", ref _VerarbeitetAm, value);
            }
        }

        string _user;
        public string user
        {
            get
            {
                return _user;
            }
            set
            {
                SetPropertyValue("user", ref _user, value);
            }
        }

        public KursRequestInformationStates(Session session) : base(session) { }
        /// <summary>
        /// Without an argument the object binds to the global Session.DefaultSession, so it is
        /// saved outside any UnitOfWork the caller may be using.
        /// </summary>
        public KursRequestInformationStates() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// Aufzählung für die Klasse, für die die Replikation gesendet wird.
        /// </summary>
        public enum propClass
        {
            /// <summary>
            /// The only member is 1, so a new record whose propertyClass is never assigned holds 0,
            /// which matches no named value.
            /// </summary>
            tblNMKurseTeilnehmer = 1
        }
        /// <summary>
        /// Er kann dahingehen verwendet werden, das die Änderungen zwischen den Datenbanken propagiert werden (geändert wurde, Neu hinzugefügt, gelöscht wurde) 
        /// </summary>
        public enum requestStatus
        {
            /// <summary>
            /// keiner = 0 is what Status reads on a fresh object until a caller sets another value.
            /// </summary>
            keiner = 0,
            hinzugefuegt = 1,
            angenommen = 2,
            geloescht = 3
        }
    }
}
