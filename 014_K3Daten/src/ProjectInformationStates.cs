using DevExpress.Xpo;
using System;

namespace K3Daten
{
    /// <summary>
    /// Change record for project items; each row names the item class, its guid and what happened
    /// to it, and waits for processing.
    /// </summary>
    public class ProjectInformationStates : XPCustomObject
    {
        int _AutoID;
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


        repStatus _Status;
        public repStatus Status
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

        string _GuidToUse;
        /// <summary>
        /// Plain string without a Size attribute, so XPO uses its default string column length;
        /// guids must fit within it.
        /// </summary>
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
        /// <summary>
        /// Stays false until the row has been processed; verarbeitetAm is only meaningful once this
        /// is true.
        /// </summary>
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

        DateTime _VerarbeitetAm;
        /// <summary>
        /// A non-nullable DateTime, so an unprocessed row holds DateTime.MinValue here instead of
        /// null.
        /// </summary>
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

        public ProjectInformationStates(Session session) : base(session) { }
        public ProjectInformationStates() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// Aufzählung für die Klasse, für die die Replikation gesendet wird.
        /// </summary>
        public enum propClass
        {
            /// <summary>
            /// ProjectsDocuments is listed first but keeps value 7; the stored number, not the
            /// order, decides the class, so values must stay fixed.
            /// </summary>
            ProjectsDocuments = 7,
            Projects = 0,
            ProjectsBaseTemplate = 1,
            ProjectsAppoinment = 2,
            ProjectsTask = 3,
            ProjectsIssue = 4,
            ProjectsTimeSpendings = 5,
            ProjectsNote = 6
        }
        /// <summary>
        /// Er kann dahingehen verwendet werden, das die Änderungen zwischen den Datenbanken propagiert werden (geändert wurde, Neu hinzugefügt, gelöscht wurde) 
        /// </summary>
        public enum repStatus
        {
            /// <summary>
            /// Wenn das Dokument neu angelegt wird, soll diese Artefakt verwendet werden.
            /// </summary>
            neu = 0,
            /// <summary>
            /// Wenn das Dokument zu Bearbeitung geöffnet und bearbeitert wird, soll hier dieser Status verwendet werden for die Zentralreplikation.
            /// </summary>
            bearbeitet = 1,
            /// <summary>
            /// Vorgang ist gelöscht und soll bei der Replikation gelöscht werden
            /// </summary>
            geloescht = 2,
            /// <summary>
            /// Hilfs Definition um eine Replikation ohne Prozessierung zu realisieren
            /// </summary>
            autoSaveTrigger = 3,
        }
    }
}
