/*
 * Stores one course type with XPO: names and texts, web and booking settings, participant and age
 * limits, prices, VAT values and fees. It also holds serialized blobs for per-location fees,
 * per-location participant limits, additional prices, payment methods and credit points. Every
 * save and delete writes a replication entry carrying repGuid, and a save first assigns that GUID
 * when it is empty. Two kinds of derived value read the stored fields: getMaxTeilnehmer maps the
 * unlimited flag to 1000 through a persistent alias, and the gross-price members pass the net
 * price and VAT value to BruttoNetto. The byte-array fields are delayed, and the get helpers turn
 * them into objects, falling back to empty instances.
 */
using System;
using DevExpress.Xpo;
using System.Drawing;
using MITETOR.classes;
using KursOrganizer;
using KursOrganizer.classes;

namespace K3Daten
{
    /// <summary>
    /// Kursart (Kursgrundlage): Bezeichnungen und Texte, Preise, Teilnehmergrenzen, Honorare und
    /// Zahlungsmethoden, aus denen die einzelnen Kurse (tblKursTimelineMainEntry) angelegt werden.
    /// </summary>
    public class tblKursPool : XPCustomObject
    {
        /// <summary>
        /// Binds the object to the given XPO session, which then loads, saves and deletes it; use
        /// this form inside a unit of work or any session the caller controls.
        /// </summary>
        public tblKursPool(Session session) : base(session) { }
        /// <summary>
        /// The parameterless form uses XPO's static Session.DefaultSession, so objects built this
        /// way all share that one session rather than one the caller chooses.
        /// </summary>
        public tblKursPool() : base(Session.DefaultSession) { }

        /// <summary>
        /// XPO calls this while saving. It fills repGuid if missing, records a replication entry of
        /// kind neu or bearbeitet, and then lets the base class continue the save.
        /// </summary>
        protected override void OnSaving()
        {
            // The GUID has to be set before setReplikationsEintraege runs, because the entry is
            // passed repGuid. An empty string is treated the same as null, so a cleared GUID is
            // replaced on the next save.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // IsNewObject is true only while the object has not yet been stored. Example: create a
            // course type and save it twice; the first save records neu, the second records
            // bearbeitet.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursPool, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursPool, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            // The base call comes last, so the new repGuid and the replication entry are in place
            // before XPO goes on with the save.
            base.OnSaving();
        }

        /// <summary>
        /// Records a geloescht replication entry with the current repGuid before the base deletion
        /// runs. Nothing here assigns a GUID on this path.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursPool, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        /// <summary>
        /// Backing field for the key. Each persistent property below follows the same
        /// field-plus-property pattern.
        /// </summary>
        private int fIDKursPool;
        /// <summary>
        /// Key(true) lets XPO generate the integer key when the object is first stored; until then
        /// the field holds 0.
        /// </summary>
        [Key(true)]
        public int IDKursPool
        {
            get { return fIDKursPool; }
            // SetPropertyValue stores the value, marks the object as modified and raises the
            // change notification XPO needs to include the field in the next save. Every setter in
            // this class works this way, except the delayed byte-array properties.
            set { SetPropertyValue<int>(nameof(IDKursPool), ref fIDKursPool, value); }
        }

        private string frepGuid;
        /// <summary>
        /// The column is 38 characters wide. Indexed adds a database index, so lookups by GUID do
        /// not need a full table scan.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private bool fAktiv;
        public bool Aktiv
        {
            get { return fAktiv; }
            set { SetPropertyValue<bool>(nameof(Aktiv), ref fAktiv, value); }
        }

        private bool fAnmeldungErfoderlich;
        public bool AnmeldungErfoderlich
        {
            get { return fAnmeldungErfoderlich; }
            set { SetPropertyValue<bool>(nameof(AnmeldungErfoderlich), ref fAnmeldungErfoderlich, value); }
        }

        private bool fIsScholarCourse;
        public bool IsScholarCourse
        {
            get { return fIsScholarCourse; }
            set { SetPropertyValue<bool>(nameof(IsScholarCourse), ref fIsScholarCourse, value); }
        }

        private int fKursFarbe;
        public int KursFarbe
        {
            get { return fKursFarbe; }
            set { SetPropertyValue<int>(nameof(KursFarbe), ref fKursFarbe, value); }
        }

        private string fStundenEinzelbeschreibungen;
        /// <summary>
        /// SizeAttribute.Unlimited maps the string to an unbounded text column instead of a
        /// fixed-length one. The same holds for every Unlimited string in this class.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string StundenEinzelbeschreibungen
        {
            get { return fStundenEinzelbeschreibungen; }
            set { SetPropertyValue<string>(nameof(StundenEinzelbeschreibungen), ref fStundenEinzelbeschreibungen, value); }
        }

        private string fHiddenField1;
        [Size(SizeAttribute.Unlimited)]
        public string HiddenField1
        {
            get { return fHiddenField1; }
            set { SetPropertyValue<string>(nameof(HiddenField1), ref fHiddenField1, value); }
        }

        private string fShortURLName;
        /// <summary>
        /// The numbers in Size set the column length in characters for this and the other bounded
        /// strings, for example 100, 255 or 500.
        /// </summary>
        [Size(255)]
        public string ShortURLName
        {
            get { return fShortURLName; }
            set { SetPropertyValue<string>(nameof(ShortURLName), ref fShortURLName, value); }
        }

        private bool fUseExternalLinkForBooking;
        public bool UseExternalLinkForBooking
        {
            get { return fUseExternalLinkForBooking; }
            set { SetPropertyValue<bool>(nameof(UseExternalLinkForBooking), ref fUseExternalLinkForBooking, value); }
        }

        /// <summary>
        /// Stored independently of UseExternalLinkForBooking. Nothing in this class keeps the flag
        /// and the link consistent, so a link can be present while the flag is false.
        /// </summary>
        private string fExternalLinkForBooking;
        [Size(500)]
        public string ExternalLinkForBooking
        {
            get { return fExternalLinkForBooking; }
            set { SetPropertyValue<string>(nameof(ExternalLinkForBooking), ref fExternalLinkForBooking, value); }
        }

        private string fmultiSelectableItemsPrimary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsPrimary
        {
            get { return fmultiSelectableItemsPrimary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsPrimary), ref fmultiSelectableItemsPrimary, value); }
        }

        private bool fuseEducationsHelpVoucher;
        public bool useEducationsHelpVoucher
        {
            get { return fuseEducationsHelpVoucher; }
            set { SetPropertyValue<bool>(nameof(useEducationsHelpVoucher), ref fuseEducationsHelpVoucher, value); }
        }

        private string fpreVisitedCourses;
        [Size(SizeAttribute.Unlimited)]
        public string preVisitedCourses
        {
            get { return fpreVisitedCourses; }
            set { SetPropertyValue<string>(nameof(preVisitedCourses), ref fpreVisitedCourses, value); }
        }

        private bool fuseAlternativePriceInformation;
        public bool useAlternativePriceInformation
        {
            get { return fuseAlternativePriceInformation; }
            set { SetPropertyValue<bool>(nameof(useAlternativePriceInformation), ref fuseAlternativePriceInformation, value); }
        }

        private string falternativePriceInformation;
        [Size(SizeAttribute.Unlimited)]
        public string alternativePriceInformation
        {
            get { return falternativePriceInformation; }
            set { SetPropertyValue<string>(nameof(alternativePriceInformation), ref falternativePriceInformation, value); }
        }

        private bool fUseParticpantQualificationOverride;
        public bool UseParticpantQualificationOverride
        {
            get { return fUseParticpantQualificationOverride; }
            set { SetPropertyValue<bool>(nameof(UseParticpantQualificationOverride), ref fUseParticpantQualificationOverride, value); }
        }

        private string fParticipantQualificationOverrideText;
        [Size(SizeAttribute.Unlimited)]
        public string ParticipantQualificationOverrideText
        {
            get { return fParticipantQualificationOverrideText; }
            set { SetPropertyValue<string>(nameof(ParticipantQualificationOverrideText), ref fParticipantQualificationOverrideText, value); }
        }

        /// <summary>
        /// A reference to another row of this same class. There is no Association attribute, so XPO
        /// keeps a single foreign-key column and no back collection exists on the target.
        /// </summary>
        private tblKursPool fSameProductGroup;
        public tblKursPool SameProductGroup
        {
            get { return fSameProductGroup; }
            set { SetPropertyValue<tblKursPool>(nameof(SameProductGroup), ref fSameProductGroup, value); }
        }

        /// <summary>
        /// Stored the same way as SameProductGroup. Nothing in this class ties it to isShadowItem,
        /// so the flag and the reference can be set independently.
        /// </summary>
        private tblKursPool fShadowParent;
        public tblKursPool ShadowParent
        {
            get { return fShadowParent; }
            set { SetPropertyValue<tblKursPool>(nameof(ShadowParent), ref fShadowParent, value); }
        }

        private string fKostenstelleGrundumsatz;
        [Size(100)]
        public string KostenstelleGrundumsatz
        {
            get { return fKostenstelleGrundumsatz; }
            set { SetPropertyValue<string>(nameof(KostenstelleGrundumsatz), ref fKostenstelleGrundumsatz, value); }
        }

        private string fIcasClassSchoolSelectionDetails;
        [Size(SizeAttribute.Unlimited)]
        public string IcasClassSchoolSelectionDetails
        {
            get { return fIcasClassSchoolSelectionDetails; }
            set { SetPropertyValue<string>(nameof(IcasClassSchoolSelectionDetails), ref fIcasClassSchoolSelectionDetails, value); }
        }

        private string fKursShort;
        [Size(100)]
        public string KursShort
        {
            get { return fKursShort; }
            set { SetPropertyValue<string>(nameof(KursShort), ref fKursShort, value); }
        }

        private string fKursBezeichung;
        [Size(255)]
        public string KursBezeichung
        {
            get { return fKursBezeichung; }
            set { SetPropertyValue<string>(nameof(KursBezeichung), ref fKursBezeichung, value); }
        }

        private string funderTitel;
        [Size(255)]
        public string underTitel
        {
            get { return funderTitel; }
            set { SetPropertyValue<string>(nameof(underTitel), ref funderTitel, value); }
        }

        private string fKursgruppe;
        [Size(255)]
        public string Kursgruppe
        {
            get { return fKursgruppe; }
            set { SetPropertyValue<string>(nameof(Kursgruppe), ref fKursgruppe, value); }
        }

        private string fCourseCategory;
        [Size(255)]
        public string CourseCategory
        {
            get { return fCourseCategory; }
            set { SetPropertyValue<string>(nameof(CourseCategory), ref fCourseCategory, value); }
        }

        private string fCourseGroupingDetail;
        [Size(255)]
        public string CourseGroupingDetail
        {
            get { return fCourseGroupingDetail; }
            set { SetPropertyValue<string>(nameof(CourseGroupingDetail), ref fCourseGroupingDetail, value); }
        }

        private string fZielgruppen;
        [Size(SizeAttribute.Unlimited)]
        public string Zielgruppen
        {
            get { return fZielgruppen; }
            set { SetPropertyValue<string>(nameof(Zielgruppen), ref fZielgruppen, value); }
        }

        private string fBemerkung;
        [Size(SizeAttribute.Unlimited)]
        public string Bemerkung
        {
            get { return fBemerkung; }
            set { SetPropertyValue<string>(nameof(Bemerkung), ref fBemerkung, value); }
        }

        private string fReportTextBaustein;
        [Size(SizeAttribute.Unlimited)]
        public string ReportTextBaustein
        {
            get { return fReportTextBaustein; }
            set { SetPropertyValue<string>(nameof(ReportTextBaustein), ref fReportTextBaustein, value); }
        }

        private string fKeywords;
        [Size(SizeAttribute.Unlimited)]
        public string Keywords
        {
            get { return fKeywords; }
            set { SetPropertyValue<string>(nameof(Keywords), ref fKeywords, value); }
        }

        private string fMetaDescription;
        [Size(SizeAttribute.Unlimited)]
        public string MetaDescription
        {
            get { return fMetaDescription; }
            set { SetPropertyValue<string>(nameof(MetaDescription), ref fMetaDescription, value); }
        }

        private string fcreditPoints;
        [Size(100)]
        public string creditPoints
        {
            get { return fcreditPoints; }
            set { SetPropertyValue<string>(nameof(creditPoints), ref fcreditPoints, value); }
        }

        private string fDifferentCourseUnits;
        [Size(100)]
        public string DifferentCourseUnits
        {
            get { return fDifferentCourseUnits; }
            set { SetPropertyValue<string>(nameof(DifferentCourseUnits), ref fDifferentCourseUnits, value); }
        }

        private string fZulassungsvoraussetzung;
        [Size(SizeAttribute.Unlimited)]
        public string Zulassungsvoraussetzung
        {
            get { return fZulassungsvoraussetzung; }
            set { SetPropertyValue<string>(nameof(Zulassungsvoraussetzung), ref fZulassungsvoraussetzung, value); }
        }

        private string fTextBaustein1;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein1
        {
            get { return fTextBaustein1; }
            set { SetPropertyValue<string>(nameof(TextBaustein1), ref fTextBaustein1, value); }
        }

        private string fTextBaustein2;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein2
        {
            get { return fTextBaustein2; }
            set { SetPropertyValue<string>(nameof(TextBaustein2), ref fTextBaustein2, value); }
        }

        private string fTextBaustein3;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein3
        {
            get { return fTextBaustein3; }
            set { SetPropertyValue<string>(nameof(TextBaustein3), ref fTextBaustein3, value); }
        }

        private string fTextBaustein4;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein4
        {
            get { return fTextBaustein4; }
            set { SetPropertyValue<string>(nameof(TextBaustein4), ref fTextBaustein4, value); }
        }

        private string fmultiSelectableItemsSecondary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsSecondary
        {
            get { return fmultiSelectableItemsSecondary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsSecondary), ref fmultiSelectableItemsSecondary, value); }
        }

        private string fmultiSelectableItemsTertiary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsTertiary
        {
            get { return fmultiSelectableItemsTertiary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsTertiary), ref fmultiSelectableItemsTertiary, value); }
        }

        private string fmultiSelectableItemsQuaternary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsQuaternary
        {
            get { return fmultiSelectableItemsQuaternary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsQuaternary), ref fmultiSelectableItemsQuaternary, value); }
        }

        private string fCoursePredecessors;
        [Size(SizeAttribute.Unlimited)]
        public string CoursePredecessors
        {
            get { return fCoursePredecessors; }
            set { SetPropertyValue<string>(nameof(CoursePredecessors), ref fCoursePredecessors, value); }
        }

        private string fPreviewVideoLink;
        [Size(500)]
        public string PreviewVideoLink
        {
            get { return fPreviewVideoLink; }
            set { SetPropertyValue<string>(nameof(PreviewVideoLink), ref fPreviewVideoLink, value); }
        }

        private bool fIsWebinar;
        public bool IsWebinar
        {
            get { return fIsWebinar; }
            set { SetPropertyValue<bool>(nameof(IsWebinar), ref fIsWebinar, value); }
        }

        private bool fisVerlaengerbar;
        public bool isVerlaengerbar
        {
            get { return fisVerlaengerbar; }
            set { SetPropertyValue<bool>(nameof(isVerlaengerbar), ref fisVerlaengerbar, value); }
        }

        private bool fisShadowItem;
        public bool isShadowItem
        {
            get { return fisShadowItem; }
            set { SetPropertyValue<bool>(nameof(isShadowItem), ref fisShadowItem, value); }
        }

        private bool fPartialBooking;
        public bool PartialBooking
        {
            get { return fPartialBooking; }
            set { SetPropertyValue<bool>(nameof(PartialBooking), ref fPartialBooking, value); }
        }

        private int fAnzahlEinheiten;
        public int AnzahlEinheiten
        {
            get { return fAnzahlEinheiten; }
            set { SetPropertyValue<int>(nameof(AnzahlEinheiten), ref fAnzahlEinheiten, value); }
        }

        private int fsortierung;
        public int sortierung
        {
            get { return fsortierung; }
            set { SetPropertyValue<int>(nameof(sortierung), ref fsortierung, value); }
        }

        private int fOnCourseFilled;
        public int OnCourseFilled
        {
            get { return fOnCourseFilled; }
            set { SetPropertyValue<int>(nameof(OnCourseFilled), ref fOnCourseFilled, value); }
        }

        private int flastBookingDateCalculationHelper;
        public int lastBookingDateCalculationHelper
        {
            get { return flastBookingDateCalculationHelper; }
            set { SetPropertyValue<int>(nameof(lastBookingDateCalculationHelper), ref flastBookingDateCalculationHelper, value); }
        }

        private int fLowerAgeRestriction;
        public int LowerAgeRestriction
        {
            get { return fLowerAgeRestriction; }
            set { SetPropertyValue<int>(nameof(LowerAgeRestriction), ref fLowerAgeRestriction, value); }
        }

        private int fUpperAgeRestriction;
        public int UpperAgeRestriction
        {
            get { return fUpperAgeRestriction; }
            set { SetPropertyValue<int>(nameof(UpperAgeRestriction), ref fUpperAgeRestriction, value); }
        }

        /// <summary>
        /// TeilnehmerMin is not used by any member of this class; only TeilnehmerLimit and
        /// TeilnehmerUnlimited feed getMaxTeilnehmer.
        /// </summary>
        private int fTeilnehmerMin;
        public int TeilnehmerMin
        {
            get { return fTeilnehmerMin; }
            set { SetPropertyValue<int>(nameof(TeilnehmerMin), ref fTeilnehmerMin, value); }
        }

        /// <summary>
        /// Counts only when TeilnehmerUnlimited is false; otherwise getMaxTeilnehmer ignores this
        /// value and reports 1000.
        /// </summary>
        private int fTeilnehmerLimit;
        public int TeilnehmerLimit
        {
            get { return fTeilnehmerLimit; }
            set { SetPropertyValue<int>(nameof(TeilnehmerLimit), ref fTeilnehmerLimit, value); }
        }

        /// <summary>
        /// Switches getMaxTeilnehmer between the fixed value 1000 and TeilnehmerLimit.
        /// </summary>
        private bool fTeilnehmerUnlimited;
        public bool TeilnehmerUnlimited
        {
            get { return fTeilnehmerUnlimited; }
            set { SetPropertyValue<bool>(nameof(TeilnehmerUnlimited), ref fTeilnehmerUnlimited, value); }
        }

        /// <summary>
        /// The alias is an XPO criteria expression: iif gives 1000 when TeilnehmerUnlimited is true
        /// and TeilnehmerLimit otherwise. As a persistent alias it can also be used in query
        /// criteria and sorting, where the database evaluates it.
        /// </summary>
        [PersistentAlias("iif([TeilnehmerUnlimited], 1000, [TeilnehmerLimit])")]
        public int getMaxTeilnehmer
        {
            get
            {
                // EvaluateAlias computes the expression from this object's current in-memory
                // values. Example: TeilnehmerUnlimited false and TeilnehmerLimit 12 give 12.
                // Setting TeilnehmerUnlimited to true gives 1000, whatever the limit holds.
                var value = EvaluateAlias(nameof(getMaxTeilnehmer));
                // A null result becomes 0. Otherwise Convert.ToInt32 turns the boxed result into
                // an int.
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        private bool fhasTeammodus;
        public bool hasTeammodus
        {
            get { return fhasTeammodus; }
            set { SetPropertyValue<bool>(nameof(hasTeammodus), ref fhasTeammodus, value); }
        }

        private int fteamMinParticipants;
        public int teamMinParticipants
        {
            get { return fteamMinParticipants; }
            set { SetPropertyValue<int>(nameof(teamMinParticipants), ref fteamMinParticipants, value); }
        }

        private int fteamMaxParticipants;
        public int teamMaxParticipants
        {
            get { return fteamMaxParticipants; }
            set { SetPropertyValue<int>(nameof(teamMaxParticipants), ref fteamMaxParticipants, value); }
        }

        private bool fhasMultiTicketCapabilities;
        public bool hasMultiTicketCapabilities
        {
            get { return fhasMultiTicketCapabilities; }
            set { SetPropertyValue<bool>(nameof(hasMultiTicketCapabilities), ref fhasMultiTicketCapabilities, value); }
        }

        private string fMultiTicketProductID;
        [Size(100)]
        public string MultiTicketProductID
        {
            get { return fMultiTicketProductID; }
            set { SetPropertyValue<string>(nameof(MultiTicketProductID), ref fMultiTicketProductID, value); }
        }

        private int fMultiTicketPreEntryTime;
        public int MultiTicketPreEntryTime
        {
            get { return fMultiTicketPreEntryTime; }
            set { SetPropertyValue<int>(nameof(MultiTicketPreEntryTime), ref fMultiTicketPreEntryTime, value); }
        }

        private int fMultiTicketPostTicketTime;
        public int MultiTicketPostTicketTime
        {
            get { return fMultiTicketPostTicketTime; }
            set { SetPropertyValue<int>(nameof(MultiTicketPostTicketTime), ref fMultiTicketPostTicketTime, value); }
        }

        private bool fRabatt;
        public bool Rabatt
        {
            get { return fRabatt; }
            set { SetPropertyValue<bool>(nameof(Rabatt), ref fRabatt, value); }
        }

        /// <summary>
        /// Net total price. GesamtPreisBrutto and getBruttoPreis both derive their gross amounts
        /// from this value alone.
        /// </summary>
        private decimal fGesamtPreis;
        public decimal GesamtPreis
        {
            get { return fGesamtPreis; }
            set { SetPropertyValue<decimal>(nameof(GesamtPreis), ref fGesamtPreis, value); }
        }

        private decimal fReduzierterBetragNetto;
        public decimal ReduzierterBetragNetto
        {
            get { return fReduzierterBetragNetto; }
            set { SetPropertyValue<decimal>(nameof(ReduzierterBetragNetto), ref fReduzierterBetragNetto, value); }
        }

        /// <summary>
        /// Stored beside GesamtPreis but not added into either gross-price member of this class.
        /// </summary>
        private decimal fEinmalBetragNetto;
        public decimal EinmalBetragNetto
        {
            get { return fEinmalBetragNetto; }
            set { SetPropertyValue<decimal>(nameof(EinmalBetragNetto), ref fEinmalBetragNetto, value); }
        }

        private string fEinmalBetragText;
        [Size(255)]
        public string EinmalBetragText
        {
            get { return fEinmalBetragText; }
            set { SetPropertyValue<string>(nameof(EinmalBetragText), ref fEinmalBetragText, value); }
        }

        private bool fnutzeZusatzbeitrag;
        public bool nutzeZusatzbeitrag
        {
            get { return fnutzeZusatzbeitrag; }
            set { SetPropertyValue<bool>(nameof(nutzeZusatzbeitrag), ref fnutzeZusatzbeitrag, value); }
        }

        /// <summary>
        /// The VAT value that GesamtPreisBrutto uses as is, and that getBruttoPreis first passes
        /// through vatTranslator.
        /// </summary>
        private decimal fUmsatzsteuerWert;
        public decimal UmsatzsteuerWert
        {
            get { return fUmsatzsteuerWert; }
            set { SetPropertyValue<decimal>(nameof(UmsatzsteuerWert), ref fUmsatzsteuerWert, value); }
        }

        /// <summary>
        /// Not read by the gross-price members here; they use UmsatzsteuerWert only.
        /// </summary>
        private decimal fUmsatzsteuerWertSonderbeitrag;
        public decimal UmsatzsteuerWertSonderbeitrag
        {
            get { return fUmsatzsteuerWertSonderbeitrag; }
            set { SetPropertyValue<decimal>(nameof(UmsatzsteuerWertSonderbeitrag), ref fUmsatzsteuerWertSonderbeitrag, value); }
        }

        private bool fPreisBasiertAufEinzelstunden;
        public bool PreisBasiertAufEinzelstunden
        {
            get { return fPreisBasiertAufEinzelstunden; }
            set { SetPropertyValue<bool>(nameof(PreisBasiertAufEinzelstunden), ref fPreisBasiertAufEinzelstunden, value); }
        }

        /// <summary>
        /// Stored independently of GesamtPreis. Nothing in this class derives one from the other or
        /// checks PreisBasiertAufEinzelstunden.
        /// </summary>
        private decimal fBasispreisEinheit;
        public decimal BasispreisEinheit
        {
            get { return fBasispreisEinheit; }
            set { SetPropertyValue<decimal>(nameof(BasispreisEinheit), ref fBasispreisEinheit, value); }
        }

        private decimal fReduzierterBetragEinzelstunden;
        public decimal ReduzierterBetragEinzelstunden
        {
            get { return fReduzierterBetragEinzelstunden; }
            set { SetPropertyValue<decimal>(nameof(ReduzierterBetragEinzelstunden), ref fReduzierterBetragEinzelstunden, value); }
        }

        private int fPercentualTotalAmountValue;
        public int PercentualTotalAmountValue
        {
            get { return fPercentualTotalAmountValue; }
            set { SetPropertyValue<int>(nameof(PercentualTotalAmountValue), ref fPercentualTotalAmountValue, value); }
        }

        private decimal fTeamleaderHonorarJeStunde;
        public decimal TeamleaderHonorarJeStunde
        {
            get { return fTeamleaderHonorarJeStunde; }
            set { SetPropertyValue<decimal>(nameof(TeamleaderHonorarJeStunde), ref fTeamleaderHonorarJeStunde, value); }
        }

        private decimal fTeamleiterHonorarJeStundeReduziert;
        public decimal TeamleiterHonorarJeStundeReduziert
        {
            get { return fTeamleiterHonorarJeStundeReduziert; }
            set { SetPropertyValue<decimal>(nameof(TeamleiterHonorarJeStundeReduziert), ref fTeamleiterHonorarJeStundeReduziert, value); }
        }

        private decimal fAssistentenHonorarJeStunde;
        public decimal AssistentenHonorarJeStunde
        {
            get { return fAssistentenHonorarJeStunde; }
            set { SetPropertyValue<decimal>(nameof(AssistentenHonorarJeStunde), ref fAssistentenHonorarJeStunde, value); }
        }

        /// <summary>
        /// Delayed keeps this blob out of the normal load. The first getter call fetches it from
        /// the database. The same applies to all five byte-array properties below. They have no
        /// backing field because XPO holds the value itself.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] AbweichendeHonorareJeLocation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(AbweichendeHonorareJeLocation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(AbweichendeHonorareJeLocation), value); }
        }

        /// <summary>
        /// The bytes are stored as given; this class provides no helper to read or write them.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] AbweichendeMaxTeilnehmer
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(AbweichendeMaxTeilnehmer)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(AbweichendeMaxTeilnehmer), value); }
        }

        /// <summary>
        /// Holds the serialized AdditionalPrices that getLanguages reads and setINITLanguage
        /// writes.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] additionalPriceInformation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(additionalPriceInformation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(additionalPriceInformation), value); }
        }

        /// <summary>
        /// Serialized PaymentMethodList; pass it to getPaymentMethods to get the object form.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] paymentMethods
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(paymentMethods)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(paymentMethods), value); }
        }

        /// <summary>
        /// Serialized CreditPointDetailsList; read it through getCreditPointInformationPerLesson.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] CreditPointInformationPerLesson
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(CreditPointInformationPerLesson)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(CreditPointInformationPerLesson), value); }
        }

        private string fcourseBookingOptionsGeneral;
        [Size(100)]
        public string courseBookingOptionsGeneral
        {
            get { return fcourseBookingOptionsGeneral; }
            set { SetPropertyValue<string>(nameof(courseBookingOptionsGeneral), ref fcourseBookingOptionsGeneral, value); }
        }

        private string fwebMultiBookingMechanism;
        [Size(100)]
        public string webMultiBookingMechanism
        {
            get { return fwebMultiBookingMechanism; }
            set { SetPropertyValue<string>(nameof(webMultiBookingMechanism), ref fwebMultiBookingMechanism, value); }
        }

        private Image fKursIcon;
        /// <summary>
        /// ImageValueConverter converts the Image to bytes when the object is saved and back to an
        /// Image when it is loaded, so the column holds binary data.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image KursIcon
        {
            get { return fKursIcon; }
            set { SetPropertyValue<Image>(nameof(KursIcon), ref fKursIcon, value); }
        }

        /// <summary>
        /// Aggregated makes the extra-cost rows part of this object, so XPO deletes them together
        /// with the course type. The association name must match the one on the
        /// tblExtraCostsKursPool side.
        /// </summary>
        [Association("ExtraCostKursPool")]
        [Aggregated]
        public XPCollection<tblExtraCostsKursPool> ExtraCostKursPool
        {
            // GetCollection returns the association collection. XPO loads its items from the
            // database the first time the collection is used.
            get { return GetCollection<tblExtraCostsKursPool>(nameof(ExtraCostKursPool)); }
        }

        /// <summary>
        /// Not aggregated, so deleting a course type leaves the linked tblFortbildungsplan objects
        /// in place and only breaks the association.
        /// </summary>
        [Association("AssignedKursTypes")]
        public XPCollection<tblFortbildungsplan> AssignedKursTypes
        {
            get { return GetCollection<tblFortbildungsplan>(nameof(AssignedKursTypes)); }
        }

        /// <summary>
        /// Aggregated like ExtraCostKursPool, so the agenda entries are deleted along with the
        /// course type.
        /// </summary>
        [Association("AgendaEditorKurspoolReferences")]
        [Aggregated]
        public XPCollection<AgendaEditorKurspool> AgendaEditorKurspoolReferences
        {
            get { return GetCollection<AgendaEditorKurspool>(nameof(AgendaEditorKurspoolReferences)); }
        }


        /// <summary>
        /// Bruttopreis der Kursart (Gesamtpreis netto zuzüglich Umsatzsteuer).
        /// </summary>
        public decimal GesamtPreisBrutto
        {
            // Passes the net GesamtPreis, UmsatzsteuerWert and the shared properties object to
            // BruttoNetto.getCalculatedBruttoValue. The gross value is computed on every read and
            // never stored.
            get { return BruttoNetto.getCalculatedBruttoValue(GesamtPreis, UmsatzsteuerWert, publicProperties.Instance().PropertiesClass); }
        }

        /// <summary>
        /// Bruttopreis der Kursart mit dem Umsatzsteuersatz, der für den Veranstalter gilt.
        /// </summary>
        public decimal getBruttoPreis(tblTeilnehmer veranstalterAdresse)
        {
            // Differs from GesamtPreisBrutto only in the VAT argument: UmsatzsteuerWert first goes
            // through vatTranslator with the organizer's address. The net price and the properties
            // object are the same.
            return BruttoNetto.getCalculatedBruttoValue(GesamtPreis, UmsatzsteuerWert.vatTranslator(veranstalterAdresse), publicProperties.Instance().PropertiesClass);
        }

        /// <summary>
        /// Accepts any byte array, not only additionalPriceInformation. If deserialization yields
        /// null, the caller gets a new, empty AdditionalPrices, so the result is never null.
        /// </summary>
        public AdditionalPrices getAdditionalPrices(byte[] databaseField)
        {
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<AdditionalPrices>(databaseField) ?? new AdditionalPrices();
        }

        /// <summary>
        /// Cache for getLanguages on this instance; null means the blob has not been read yet.
        /// </summary>
        AdditionalPrices languages = null;

        /// <summary>
        /// Sprachdaten der Kursart; sie stehen mit den Zusatzpreisen in additionalPriceInformation.
        /// </summary>
        public AdditionalPrices getLanguages
        {
            get
            {
                // The first read deserializes additionalPriceInformation, which also triggers its
                // delayed load. Later reads return the same instance, so edits made to it reach
                // the database only through setINITLanguage.
                if (languages == null)
                    languages = getAdditionalPrices(additionalPriceInformation);
                return languages;
            }
        }

        /// <summary>
        /// Updates the cache and the stored bytes together, so getLanguages and the database field
        /// describe the same data. The bytes are written without compression.
        /// </summary>
        public void setINITLanguage(AdditionalPrices val)
        {
            languages = val;
            // Assigning through the delayed setter marks the field as changed, so the next save
            // writes the new bytes.
            additionalPriceInformation = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }

        public PaymentMethodList getPaymentMethods(byte[] databaseField)
        {
            // Uses the same fallback as getAdditionalPrices: a null result becomes an empty
            // PaymentMethodList.
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<PaymentMethodList>(databaseField) ?? new PaymentMethodList();
        }

        public CreditPointDetailsList getCreditPointInformationPerLesson(byte[] databaseField)
        {
            // Uses the same fallback: a null result becomes an empty CreditPointDetailsList, so
            // callers can iterate it without a null check.
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<CreditPointDetailsList>(databaseField) ?? new CreditPointDetailsList();
        }
    }
}
