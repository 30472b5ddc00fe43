/*
 * Persists one person's booking on one course date as an XPO object. The person and the timeline
 * date are held as associated references, and the course only as an indexed Guid. Roles,
 * attendance and billing status are kept as independent flags and amounts. Every setter goes
 * through SetPropertyValue, so XPO sees each change and the session writes it on commit. Price
 * details sit in a delayed binary column that getPriceInformation turns back into an object, and
 * extra booking data is stored as JSON text written by SetClassStorageFromJson.
 */
using System;
using DevExpress.Xpo;
using Newtonsoft.Json;
using DevExpress.Xpo.Metadata;

namespace K3Daten
{
    /// <summary>
    /// Belegung eines Kurstermins durch eine Person: als Teilnehmer, Kursleiter (Teamleiter), Assistent,
    /// Warteliste, Interessent oder Nachholer, mit Anwesenheit und Abrechnungsangaben des Termins.
    /// </summary>
    public class tblNMKurseTeilnehmer : XPCustomObject
    {
        /// <summary>
        /// The session constructor is the normal way to create or load an entry; the object belongs
        /// to that session and is saved through it.
        /// </summary>
        public tblNMKurseTeilnehmer(Session session) : base(session) { }
        /// <summary>
        /// Objects built this way live in Session.DefaultSession, so references such as
        /// RefIDtblTeilnehmer must be objects of that same session.
        /// </summary>
        public tblNMKurseTeilnehmer() : base(Session.DefaultSession) { }
        /// <summary>
        /// Lets XPO or a derived type supply explicit class metadata instead of the metadata of
        /// this class.
        /// </summary>
        protected tblNMKurseTeilnehmer(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        private int fAutoIDNMKursTeilnehmer;
        /// <summary>
        /// Key(true) lets the database generate the number on first save; until then the field
        /// reads 0.
        /// </summary>
        [Key(true)]
        public int AutoIDNMKursTeilnehmer
        {
            get { return fAutoIDNMKursTeilnehmer; }
            set { SetPropertyValue<int>(nameof(AutoIDNMKursTeilnehmer), ref fAutoIDNMKursTeilnehmer, value); }
        }

        private string frepGuid;
        /// <summary>
        /// Indexed so lookups by replication id stay fast; 38 characters fit a Guid written with
        /// braces and hyphens. Unlike tblPublicEnums, this class does not fill the value on save,
        /// so callers must set it.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private tblTeilnehmer fRefIDtblTeilnehmer;
        /// <summary>
        /// The association name must equal the one on the tblTeilnehmer side; assigning a person
        /// here also adds this entry to that person's collection in the session.
        /// </summary>
        [Association("KursTermineDesTeilnehmers")]
        public tblTeilnehmer RefIDtblTeilnehmer
        {
            get { return fRefIDtblTeilnehmer; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(RefIDtblTeilnehmer), ref fRefIDtblTeilnehmer, value); }
        }

        private tblKursTimeline fRefIDtblKursTimeline;
        /// <summary>
        /// Paired with the TeilnehmerDesKurses collection on tblKursTimeline, so the entry appears
        /// in the participant list of the date it points to.
        /// </summary>
        [Association("TeilnehmerDesKurses")]
        public tblKursTimeline RefIDtblKursTimeline
        {
            get { return fRefIDtblKursTimeline; }
            set { SetPropertyValue<tblKursTimeline>(nameof(RefIDtblKursTimeline), ref fRefIDtblKursTimeline, value); }
        }

        /// <summary>
        /// The course is held as a bare Guid, not a reference, so no foreign key ties it to a
        /// course row; the index serves queries that filter by course.
        /// </summary>
        private Guid fGuidIDKurs;
        [Indexed]
        public Guid GuidIDKurs
        {
            get { return fGuidIDKurs; }
            set { SetPropertyValue<Guid>(nameof(GuidIDKurs), ref fGuidIDKurs, value); }
        }

        /// <summary>
        /// A persistent alias over GuidIDKurs, so the same value can be used in criteria and
        /// sorting under this second name.
        /// </summary>
        [PersistentAlias("[GuidIDKurs]")]
        public Guid GuidKursAsGUID
        {
            get
            {
                var value = EvaluateAlias(nameof(GuidKursAsGUID));
                // EvaluateAlias returns an object; null becomes Guid.Empty instead of failing the
                // cast.
                return value == null ? default(Guid) : (Guid)value;
            }
        }

        /// <summary>
        /// The role flags below are stored independently, and nothing in this class keeps them
        /// mutually exclusive. One row can therefore be, say, both Teilnehmer and WarteListe.
        /// </summary>
        private bool fTeilnehmer;
        public bool Teilnehmer
        {
            get { return fTeilnehmer; }
            set { SetPropertyValue<bool>(nameof(Teilnehmer), ref fTeilnehmer, value); }
        }

        private bool fTeamleiter;
        public bool Teamleiter
        {
            get { return fTeamleiter; }
            set { SetPropertyValue<bool>(nameof(Teamleiter), ref fTeamleiter, value); }
        }

        private bool fAssistent;
        public bool Assistent
        {
            get { return fAssistent; }
            set { SetPropertyValue<bool>(nameof(Assistent), ref fAssistent, value); }
        }

        private bool fUnentschlossen;
        public bool Unentschlossen
        {
            get { return fUnentschlossen; }
            set { SetPropertyValue<bool>(nameof(Unentschlossen), ref fUnentschlossen, value); }
        }

        private bool fWarteListe;
        public bool WarteListe
        {
            get { return fWarteListe; }
            set { SetPropertyValue<bool>(nameof(WarteListe), ref fWarteListe, value); }
        }

        /// <summary>
        /// Kept apart from WarteListe, so a waiting-list entry can be marked as handled without
        /// clearing its waiting-list flag.
        /// </summary>
        private bool fWarteListeProcessed;
        public bool WarteListeProcessed
        {
            get { return fWarteListeProcessed; }
            set { SetPropertyValue<bool>(nameof(WarteListeProcessed), ref fWarteListeProcessed, value); }
        }

        private bool fNachholer;
        public bool Nachholer
        {
            get { return fNachholer; }
            set { SetPropertyValue<bool>(nameof(Nachholer), ref fNachholer, value); }
        }

        private bool fAnwesend;
        public bool Anwesend
        {
            get { return fAnwesend; }
            set { SetPropertyValue<bool>(nameof(Anwesend), ref fAnwesend, value); }
        }

        private string fAbwesenheitsGrund;
        /// <summary>
        /// Free text of up to 500 characters; it is stored whatever the value of Anwesend.
        /// </summary>
        [Size(500)]
        public string AbwesenheitsGrund
        {
            get { return fAbwesenheitsGrund; }
            set { SetPropertyValue<string>(nameof(AbwesenheitsGrund), ref fAbwesenheitsGrund, value); }
        }

        private bool fAppointmentToConfirm;
        public bool AppointmentToConfirm
        {
            get { return fAppointmentToConfirm; }
            set { SetPropertyValue<bool>(nameof(AppointmentToConfirm), ref fAppointmentToConfirm, value); }
        }

        private DateTime fBookingDate;
        /// <summary>
        /// Left unset, a new entry holds DateTime.MinValue, as does every DateTime field here.
        /// </summary>
        public DateTime BookingDate
        {
            get { return fBookingDate; }
            set { SetPropertyValue<DateTime>(nameof(BookingDate), ref fBookingDate, value); }
        }

        private bool fClosedCase;
        public bool ClosedCase
        {
            get { return fClosedCase; }
            set { SetPropertyValue<bool>(nameof(ClosedCase), ref fClosedCase, value); }
        }

        private string fApplicantRepGuid;
        [Size(38)]
        public string ApplicantRepGuid
        {
            get { return fApplicantRepGuid; }
            set { SetPropertyValue<string>(nameof(ApplicantRepGuid), ref fApplicantRepGuid, value); }
        }

        /// <summary>
        /// Plain references without an Association, so the referenced tariff and membership get no
        /// back collection of these entries.
        /// </summary>
        private tblTarifeTeilnehmer fVerrechnungsID;
        public tblTarifeTeilnehmer VerrechnungsID
        {
            get { return fVerrechnungsID; }
            set { SetPropertyValue<tblTarifeTeilnehmer>(nameof(VerrechnungsID), ref fVerrechnungsID, value); }
        }

        private tblMitgliedschaft fVerrechnungstarifTeilnahme;
        public tblMitgliedschaft VerrechnungstarifTeilnahme
        {
            get { return fVerrechnungstarifTeilnahme; }
            set { SetPropertyValue<tblMitgliedschaft>(nameof(VerrechnungstarifTeilnahme), ref fVerrechnungstarifTeilnahme, value); }
        }

        private bool fmitTarifVerrechnet;
        public bool mitTarifVerrechnet
        {
            get { return fmitTarifVerrechnet; }
            set { SetPropertyValue<bool>(nameof(mitTarifVerrechnet), ref fmitTarifVerrechnet, value); }
        }

        private bool fNachtraeglicheRechnungslegung;
        public bool NachtraeglicheRechnungslegung
        {
            get { return fNachtraeglicheRechnungslegung; }
            set { SetPropertyValue<bool>(nameof(NachtraeglicheRechnungslegung), ref fNachtraeglicheRechnungslegung, value); }
        }

        private bool fisProcessedTicketInterface;
        public bool isProcessedTicketInterface
        {
            get { return fisProcessedTicketInterface; }
            set { SetPropertyValue<bool>(nameof(isProcessedTicketInterface), ref fisProcessedTicketInterface, value); }
        }

        private string fabgerechnetDurch;
        [Size(500)]
        public string abgerechnetDurch
        {
            get { return fabgerechnetDurch; }
            set { SetPropertyValue<string>(nameof(abgerechnetDurch), ref fabgerechnetDurch, value); }
        }

        private int fAbrechnungsID;
        /// <summary>
        /// Integer ids default to 0 on a new entry until they are assigned.
        /// </summary>
        public int AbrechnungsID
        {
            get { return fAbrechnungsID; }
            set { SetPropertyValue<int>(nameof(AbrechnungsID), ref fAbrechnungsID, value); }
        }

        private int fAbrechnungsIDBroker;
        public int AbrechnungsIDBroker
        {
            get { return fAbrechnungsIDBroker; }
            set { SetPropertyValue<int>(nameof(AbrechnungsIDBroker), ref fAbrechnungsIDBroker, value); }
        }

        private string fAbrechnungsIDRechnung;
        [Size(100)]
        public string AbrechnungsIDRechnung
        {
            get { return fAbrechnungsIDRechnung; }
            set { SetPropertyValue<string>(nameof(AbrechnungsIDRechnung), ref fAbrechnungsIDRechnung, value); }
        }

        /// <summary>
        /// Amounts are decimal, so additions stay exact: 12.10 plus 0.20 gives 12.30 with no binary
        /// rounding.
        /// </summary>
        private decimal fAbrechnungsbetragKursleiter;
        public decimal AbrechnungsbetragKursleiter
        {
            get { return fAbrechnungsbetragKursleiter; }
            set { SetPropertyValue<decimal>(nameof(AbrechnungsbetragKursleiter), ref fAbrechnungsbetragKursleiter, value); }
        }

        private decimal fAbrechnungsBetragKursleiterZuschlag;
        public decimal AbrechnungsBetragKursleiterZuschlag
        {
            get { return fAbrechnungsBetragKursleiterZuschlag; }
            set { SetPropertyValue<decimal>(nameof(AbrechnungsBetragKursleiterZuschlag), ref fAbrechnungsBetragKursleiterZuschlag, value); }
        }

        private bool fInAbrechnungEingetragen;
        public bool InAbrechnungEingetragen
        {
            get { return fInAbrechnungEingetragen; }
            set { SetPropertyValue<bool>(nameof(InAbrechnungEingetragen), ref fInAbrechnungEingetragen, value); }
        }

        private decimal fProvisionsGebuehr;
        public decimal ProvisionsGebuehr
        {
            get { return fProvisionsGebuehr; }
            set { SetPropertyValue<decimal>(nameof(ProvisionsGebuehr), ref fProvisionsGebuehr, value); }
        }

        private bool fisProcessedWithBroker;
        public bool isProcessedWithBroker
        {
            get { return fisProcessedWithBroker; }
            set { SetPropertyValue<bool>(nameof(isProcessedWithBroker), ref fisProcessedWithBroker, value); }
        }

        private decimal fbilledParticipants;
        /// <summary>
        /// Declared decimal, so a fractional count such as 0.5 can be stored.
        /// </summary>
        public decimal billedParticipants
        {
            get { return fbilledParticipants; }
            set { SetPropertyValue<decimal>(nameof(billedParticipants), ref fbilledParticipants, value); }
        }

        private Source fTypeOfReference;
        /// <summary>
        /// Enums persist as their integer value: Course is 0 and Projects is 1. Reordering Source
        /// therefore changes the meaning of stored rows.
        /// </summary>
        public Source TypeOfReference
        {
            get { return fTypeOfReference; }
            set { SetPropertyValue<Source>(nameof(TypeOfReference), ref fTypeOfReference, value); }
        }

        /// <summary>
        /// Delayed keeps this large column out of normal loads. It is read from the database only
        /// when the getter first runs, and XPO holds the value in place of a backing field.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] PriceInformation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(PriceInformation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(PriceInformation), value); }
        }

        private string fClassStorageJsonText;
        [Size(SizeAttribute.Unlimited)]
        public string ClassStorageJsonText
        {
            get { return fClassStorageJsonText; }
            set { SetPropertyValue<string>(nameof(ClassStorageJsonText), ref fClassStorageJsonText, value); }
        }


        /// <summary>
        /// Takes the bytes as a parameter rather than reading PriceInformation itself, so the
        /// caller reads the delayed column and passes it in. The whole conversion is left to the
        /// shared tool.
        /// </summary>
        public CBasePriceCourseUnit getPriceInformation(byte[] databaseField)
        {
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<CBasePriceCourseUnit>(databaseField);
        }

        /// <summary>
        /// Übernahme der Zusatzdaten der Buchung im JSON-Format.
        /// </summary>
        public void SetClassStorageFromJson(ClassStorage classStorage)
        {
            try
            {
                // Indented output keeps the stored text readable. A null argument is serialized by
                // Json.NET as the text null, not as a database null.
                ClassStorageJsonText = JsonConvert.SerializeObject(classStorage, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // On any serialization error the column is cleared rather than keeping older JSON.
                // Only the message goes to the console, and the caller sees no exception.
                ClassStorageJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Herkunft des Eintrags: eine Kursbuchung oder eine Anfrage aus einem Projekt (tblKursRequest).
        /// </summary>
        public enum Source
        {
            Course,
            Projects
        }
    }
}
