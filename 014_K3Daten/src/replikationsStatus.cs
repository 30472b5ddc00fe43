/*
 * Persists one replication queue row as an XPO object. propertyClass names the kind of record,
 * guidToUse holds that record's replication GUID and Status says what happened to it; timeStamp
 * and user add when and by whom. The tbl classes in this document pass a propClass value, a
 * repStatus value and their repGuid to streamHelper.setReplikationsEintraege from OnSaving and
 * OnDeleting, within the same Session as the change.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Eintrag der Replikationswarteschlange: welche Klasse, welcher Datensatz (repGuid) und was mit ihm
    /// geschehen ist; die Replikation setzt verarbeitet, wenn sie die Zeile behandelt hat.
    /// </summary>
    public class replikationsStatus : XPCustomObject
    {
        public replikationsStatus(Session session) : base(session) { }
        public replikationsStatus() : base(Session.DefaultSession) { }

        private int fautoID;
        /// <summary>
        /// The database generates autoID, so a new row gets its value only when it is first saved.
        /// </summary>
        [Key(true)]
        public int autoID
        {
            get { return fautoID; }
            set { SetPropertyValue<int>(nameof(autoID), ref fautoID, value); }
        }

        private propClass fpropertyClass;
        public propClass propertyClass
        {
            get { return fpropertyClass; }
            set { SetPropertyValue<propClass>(nameof(propertyClass), ref fpropertyClass, value); }
        }

        private repStatus fStatus;
        public repStatus Status
        {
            get { return fStatus; }
            set { SetPropertyValue<repStatus>(nameof(Status), ref fStatus, value); }
        }

        private string fguidToUse;
        /// <summary>
        /// 38 characters hold a GUID string in braces: 32 hex digits, four hyphens and two braces.
        /// </summary>
        [Size(38)]
        public string guidToUse
        {
            get { return fguidToUse; }
            set { SetPropertyValue<string>(nameof(guidToUse), ref fguidToUse, value); }
        }

        private DateTime ftimeStamp;
        public DateTime timeStamp
        {
            get { return ftimeStamp; }
            set { SetPropertyValue<DateTime>(nameof(timeStamp), ref ftimeStamp, value); }
        }

        private bool fverarbeitet;
        public bool verarbeitet
        {
            get { return fverarbeitet; }
            set { SetPropertyValue<bool>(nameof(verarbeitet), ref fverarbeitet, value); }
        }

        private string fuser;
        [Size(255)]
        public string user
        {
            get { return fuser; }
            set { SetPropertyValue<string>(nameof(user), ref fuser, value); }
        }


        /// <summary>
        /// Aufzählung für die Klasse, für die die Replikation gesendet wird.
        /// </summary>
        public enum propClass
        {
            /// <summary>
            /// XPO stores propClass as the member's integer, counting from tblTeilnehmer as 0. New
            /// members therefore belong at the end, because inserting or reordering members would
            /// change the meaning of rows already written.
            /// </summary>
            tblTeilnehmer,
            tblAdresse,
            tblContactDetails,
            tblDebitorenKreditorenManagement,
            centralGeneratedDocuments,
            tblKonto,
            tblTeilnehmerCommonStorages,
            tblKursPool,
            AgendaEditorKurspool,
            tblKursstandorte,
            tblKursstandortDetails,
            tblKursGruppen,
            tblCourseGroupingDetailed,
            tblKursCategory,
            tarifCategories,
            tblTarifGruppen,
            tblMitgliedschaft,
            tblTarifeTeilnehmer,
            tblCashTermine,
            tblKursTimelineMainEntry,
            tblKursTimeline,
            tblNMKurseTeilnehmer,
            AgendaEditorKursTimeline,
            tblProducts,
            tblOrders,
            Personalakte,
            personalAkteDetails,
            personalAkteDokumente,
            tblNotizen,
            tblCourseBookingGroups,
            tbl_login,
            tblCommonStorages,
            tblPublicEnums,
            tblNMKurseTarife,
            tblNMStandortTeilnehmer,
            tblRechnungsbetrag,
            tblShoppingBasket,
            tblSurveyData,
            tblGlobalWaitingList,
            tblAssociatedCourseTypes,
            tblPricesPerCustomer,
            Channels,
            Projects,
            ProjectsSalaryItem,
            metaTariff,
            coursesbyParticipant,
            cashInformation,
            /// <summary>
            /// NMKURSETEILNEHMER and TARIFEXTEILNEHMER are values of their own, with integers
            /// separate from tblNMKurseTeilnehmer and tblTarifeTeilnehmer. A row written with one
            /// of them does not match a comparison against the other.
            /// </summary>
            NMKURSETEILNEHMER,
            TARIFEXTEILNEHMER
        }

        /// <summary>
        /// Was mit dem Datensatz geschehen ist (neu, bearbeitet, gelöscht) bzw. welche Art Meldung die Zeile ist.
        /// </summary>
        public enum repStatus
        {
            /// <summary>
            /// The shown tbl classes pass neu when Session.IsNewObject is true, bearbeitet for an
            /// object already saved and geloescht from OnDeleting; they use no other member of
            /// repStatus.
            /// </summary>
            neu,
            bearbeitet,
            geloescht,
            /// <summary>
            /// insert, update and deleted are stored as 3, 4 and 5, while neu, bearbeitet and
            /// geloescht are 0, 1 and 2. A row with insert therefore does not compare equal to one
            /// with neu, and the enum order must stay fixed for saved rows.
            /// </summary>
            insert,
            update,
            deleted,
            hat_updated,
            betriebsdaten
        }
    }
}
