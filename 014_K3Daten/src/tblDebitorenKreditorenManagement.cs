/*
 * Persists the accounting side of one participant as an XPO object. It records whether the account
 * is a debtor or a creditor, holds debtor numbers as text and as indexed integers, and keeps the
 * fee settings for course leaders: hourly rates, percentages, VAT and several switches. It is
 * attached to tblTeilnehmer through the DebitorenKreditoren association. On each save it makes
 * sure repGuid is set and passes neu or bearbeitet with it to
 * streamHelper.setReplikationsEintraege; before deletion it passes geloescht.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Debitoren- und Kreditorenkonto eines Teilnehmers samt Honorarregeln für Kursleiter.
    /// </summary>
    public class tblDebitorenKreditorenManagement : XPCustomObject
    {
        public tblDebitorenKreditorenManagement(Session session) : base(session) { }
        public tblDebitorenKreditorenManagement() : base(Session.DefaultSession) { }

        protected override void OnSaving()
        {
            // Assigning repGuid only when it is empty keeps the first GUID for the row's whole
            // life. Every later bearbeitet or geloescht entry therefore names the same record.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // New versus existing is decided before base.OnSaving runs, while Session.IsNewObject
            // still reports an unsaved row.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblDebitorenKreditorenManagement, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblDebitorenKreditorenManagement, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // Called before base.OnDeleting, so the row's repGuid is passed as the object still
            // holds it.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblDebitorenKreditorenManagement, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        private int fAutoIDDebKred;
        [Key(true)]
        public int AutoIDDebKred
        {
            get { return fAutoIDDebKred; }
            set { SetPropertyValue<int>(nameof(AutoIDDebKred), ref fAutoIDDebKred, value); }
        }

        private string frepGuid;
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private tblTeilnehmer fRefTotblTeilnehmerDeKr;
        /// <summary>
        /// XPO pairs this reference with the member of tblTeilnehmer carrying the
        /// DebitorenKreditoren association name.
        /// </summary>
        [Association("DebitorenKreditoren")]
        public tblTeilnehmer RefTotblTeilnehmerDeKr
        {
            get { return fRefTotblTeilnehmerDeKr; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(RefTotblTeilnehmerDeKr), ref fRefTotblTeilnehmerDeKr, value); }
        }

        /// <summary>
        /// Defaults to Debitor, the first enum member (0), on a new row. It is stored apart from
        /// the bool Debitor below, and this class does not keep the two in step.
        /// </summary>
        private typeOfAccountingRelation fKindoFRelation;
        public typeOfAccountingRelation KindoFRelation
        {
            get { return fKindoFRelation; }
            set { SetPropertyValue<typeOfAccountingRelation>(nameof(KindoFRelation), ref fKindoFRelation, value); }
        }

        private bool fDebitor;
        public bool Debitor
        {
            get { return fDebitor; }
            set { SetPropertyValue<bool>(nameof(Debitor), ref fDebitor, value); }
        }

        /// <summary>
        /// Debitorennummer1 and Debitorennummer2 are free text of up to 100 characters, while
        /// DebitorennummerInt holds a number. This class does not derive one from the other.
        /// </summary>
        private string fDebitorennummer1;
        [Size(100)]
        public string Debitorennummer1
        {
            get { return fDebitorennummer1; }
            set { SetPropertyValue<string>(nameof(Debitorennummer1), ref fDebitorennummer1, value); }
        }

        private string fDebitorennummer2;
        [Size(100)]
        public string Debitorennummer2
        {
            get { return fDebitorennummer2; }
            set { SetPropertyValue<string>(nameof(Debitorennummer2), ref fDebitorennummer2, value); }
        }

        /// <summary>
        /// Indexed, so lookups by number can use a database index. A row where no number was
        /// assigned holds 0.
        /// </summary>
        private int fDebitorennummerInt;
        [Indexed]
        public int DebitorennummerInt
        {
            get { return fDebitorennummerInt; }
            set { SetPropertyValue<int>(nameof(DebitorennummerInt), ref fDebitorennummerInt, value); }
        }

        private int fKreditorennummerInt;
        [Indexed]
        public int KreditorennummerInt
        {
            get { return fKreditorennummerInt; }
            set { SetPropertyValue<int>(nameof(KreditorennummerInt), ref fKreditorennummerInt, value); }
        }

        /// <summary>
        /// The hourly rates and the calculation amount are plain decimals with no range check. This
        /// class stores them but computes no fee from them.
        /// </summary>
        private decimal fTeamleaderHonorarJeStunde;
        public decimal TeamleaderHonorarJeStunde
        {
            get { return fTeamleaderHonorarJeStunde; }
            set { SetPropertyValue<decimal>(nameof(TeamleaderHonorarJeStunde), ref fTeamleaderHonorarJeStunde, value); }
        }

        private decimal fAssistentenHonorarJeStunde;
        public decimal AssistentenHonorarJeStunde
        {
            get { return fAssistentenHonorarJeStunde; }
            set { SetPropertyValue<decimal>(nameof(AssistentenHonorarJeStunde), ref fAssistentenHonorarJeStunde, value); }
        }

        private decimal fHonorarKalkulation;
        public decimal HonorarKalkulation
        {
            get { return fHonorarKalkulation; }
            set { SetPropertyValue<decimal>(nameof(HonorarKalkulation), ref fHonorarKalkulation, value); }
        }

        /// <summary>
        /// The percentage fields keep the decimal exactly as assigned. No range check applies, so a
        /// negative value or one above 100 is saved as it is.
        /// </summary>
        private decimal fKursleiterHonorarInProzent;
        public decimal KursleiterHonorarInProzent
        {
            get { return fKursleiterHonorarInProzent; }
            set { SetPropertyValue<decimal>(nameof(KursleiterHonorarInProzent), ref fKursleiterHonorarInProzent, value); }
        }

        private decimal fKursleiterverwaltungInProzent;
        public decimal KursleiterverwaltungInProzent
        {
            get { return fKursleiterverwaltungInProzent; }
            set { SetPropertyValue<decimal>(nameof(KursleiterverwaltungInProzent), ref fKursleiterverwaltungInProzent, value); }
        }

        private bool fVorsteuerabzug;
        public bool Vorsteuerabzug
        {
            get { return fVorsteuerabzug; }
            set { SetPropertyValue<bool>(nameof(Vorsteuerabzug), ref fVorsteuerabzug, value); }
        }

        private decimal fVATCourseleader;
        public decimal VATCourseleader
        {
            get { return fVATCourseleader; }
            set { SetPropertyValue<decimal>(nameof(VATCourseleader), ref fVATCourseleader, value); }
        }

        /// <summary>
        /// The three switches below start false on a new row and are independent of one another and
        /// of the amounts above.
        /// </summary>
        private bool fnutzeReduziertenHonorarbetragAusKursPool;
        public bool nutzeReduziertenHonorarbetragAusKursPool
        {
            get { return fnutzeReduziertenHonorarbetragAusKursPool; }
            set { SetPropertyValue<bool>(nameof(nutzeReduziertenHonorarbetragAusKursPool), ref fnutzeReduziertenHonorarbetragAusKursPool, value); }
        }

        private bool fUseOverrideRuleCourseLeaderPament;
        public bool UseOverrideRuleCourseLeaderPament
        {
            get { return fUseOverrideRuleCourseLeaderPament; }
            set { SetPropertyValue<bool>(nameof(UseOverrideRuleCourseLeaderPament), ref fUseOverrideRuleCourseLeaderPament, value); }
        }

        private bool fnutzeKeineHonorarAbrechnung;
        public bool nutzeKeineHonorarAbrechnung
        {
            get { return fnutzeKeineHonorarAbrechnung; }
            set { SetPropertyValue<bool>(nameof(nutzeKeineHonorarAbrechnung), ref fnutzeKeineHonorarAbrechnung, value); }
        }


        /// <summary>
        /// Art der Buchhaltungsbeziehung des Kontos.
        /// </summary>
        public enum typeOfAccountingRelation
        {
            /// <summary>
            /// XPO stores KindoFRelation as the member's integer, Debitor as 0 and Kreditor as 1.
            /// Keeping this order preserves the meaning of rows already saved.
            /// </summary>
            Debitor,
            Kreditor
        }
    }
}
