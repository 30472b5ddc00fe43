/*
 * Declares, through DevExpress XPO, a wide flat table in which each row carries ready-made course
 * information: identifiers, rich-text and HTML texts, dates, prices, participant counts, booking
 * switches, location data and course-leader data. No property carries an Association attribute.
 * Related records appear only as copied values, such as 38-character Guid strings and int IDs, so
 * reading a row loads nothing else, and nothing here keeps those copies in step with their
 * sources. Every setter goes through SetPropertyValue, so the owning Session tracks changes until
 * they are committed. The class holds no logic: it validates nothing and ties no flag to its
 * matching text, so consistency between fields rests with whoever fills the row.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Aufbereiteter Kurseintrag für die Webseite: ein Datensatz je Kurs und Sprache, gefüllt von
    /// KursDetailsProcHelperCopy aus Kurs, Kursart, Raum und Kursleitern.
    /// </summary>
    public class tblKursDetailsProc : XPCustomObject
    {
        /// <summary>
        /// Attaches the row to the caller's session, which is where its changes are tracked and
        /// later committed.
        /// </summary>
        public tblKursDetailsProc(Session session) : base(session) { }
        /// <summary>
        /// Uses the process-wide Session.DefaultSession instead of a session passed in.
        /// </summary>
        public tblKursDetailsProc() : base(Session.DefaultSession) { }

        private int fid;
        /// <summary>
        /// Key(true) on an int lets XPO have the key generated on insert, so a new row reads 0 here
        /// until it has been saved. Being an automatic number, id carries no course identity of its
        /// own.
        /// </summary>
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>(nameof(id), ref fid, value); }
        }

        private string frepGuid;
        /// <summary>
        /// Size(38) fits a Guid even in its braced text form: 32 hex digits, 4 hyphens and 2 braces
        /// make 38 characters. Indexed adds a non-unique index, so lookups by repGuid avoid a full
        /// scan while several rows may still share one value.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private string fGuidKursID;
        /// <summary>
        /// GuidKursID is also indexed without uniqueness. Several rows can therefore carry the same
        /// course Guid, for example one per value of the language column below.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string GuidKursID
        {
            get { return fGuidKursID; }
            set { SetPropertyValue<string>(nameof(GuidKursID), ref fGuidKursID, value); }
        }

        /// <summary>
        /// Nothing in the class makes the pair of GuidKursID and language unique, so two rows with
        /// the same course and language are accepted.
        /// </summary>
        private languageChoise.languages flanguage;
        public languageChoise.languages language
        {
            get { return flanguage; }
            set { SetPropertyValue<languageChoise.languages>(nameof(language), ref flanguage, value); }
        }

        /// <summary>
        /// AutoIDKursDates, IDKursPool and the other int IDs further down are plain numbers with no
        /// XPO reference behind them. An ID that was never assigned reads 0, the int default.
        /// </summary>
        private int fAutoIDKursDates;
        public int AutoIDKursDates
        {
            get { return fAutoIDKursDates; }
            set { SetPropertyValue<int>(nameof(AutoIDKursDates), ref fAutoIDKursDates, value); }
        }

        private int fIDKursPool;
        public int IDKursPool
        {
            get { return fIDKursPool; }
            set { SetPropertyValue<int>(nameof(IDKursPool), ref fIDKursPool, value); }
        }

        /// <summary>
        /// GuidKursPool sits next to the int IDKursPool as 38-character text. The class does not
        /// check that both point at the same record.
        /// </summary>
        private string fGuidKursPool;
        [Size(38)]
        public string GuidKursPool
        {
            get { return fGuidKursPool; }
            set { SetPropertyValue<string>(nameof(GuidKursPool), ref fGuidKursPool, value); }
        }

        private string fKursnummer;
        /// <summary>
        /// The fixed Size values (100, 255, 500, 600) cap each text column's length in the mapping.
        /// The SizeAttribute.Unlimited columns below map to XPO's unbounded text type instead.
        /// </summary>
        [Size(100)]
        public string Kursnummer
        {
            get { return fKursnummer; }
            set { SetPropertyValue<string>(nameof(Kursnummer), ref fKursnummer, value); }
        }

        /// <summary>
        /// DisplayedKursName allows 500 characters, while KursBezeichung and underTitel below allow
        /// 255. The class does not derive one from the others.
        /// </summary>
        private string fDisplayedKursName;
        [Size(500)]
        public string DisplayedKursName
        {
            get { return fDisplayedKursName; }
            set { SetPropertyValue<string>(nameof(DisplayedKursName), ref fDisplayedKursName, value); }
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

        private string fToDisplay;
        [Size(600)]
        public string ToDisplay
        {
            get { return fToDisplay; }
            set { SetPropertyValue<string>(nameof(ToDisplay), ref fToDisplay, value); }
        }

        private string fKursgruppe;
        [Size(255)]
        public string Kursgruppe
        {
            get { return fKursgruppe; }
            set { SetPropertyValue<string>(nameof(Kursgruppe), ref fKursgruppe, value); }
        }

        private string fCourseGroupingDetail;
        [Size(255)]
        public string CourseGroupingDetail
        {
            get { return fCourseGroupingDetail; }
            set { SetPropertyValue<string>(nameof(CourseGroupingDetail), ref fCourseGroupingDetail, value); }
        }

        private string fcourseCategory;
        [Size(255)]
        public string courseCategory
        {
            get { return fcourseCategory; }
            set { SetPropertyValue<string>(nameof(courseCategory), ref fcourseCategory, value); }
        }

        private string fZielgruppen;
        /// <summary>
        /// Zielgruppen, Keywords and MetaDescription use SizeAttribute.Unlimited, so unlike the
        /// 255-character fields above they have no length cap.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Zielgruppen
        {
            get { return fZielgruppen; }
            set { SetPropertyValue<string>(nameof(Zielgruppen), ref fZielgruppen, value); }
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

        private string fReportTextBaustein;
        [Size(SizeAttribute.Unlimited)]
        public string ReportTextBaustein
        {
            get { return fReportTextBaustein; }
            set { SetPropertyValue<string>(nameof(ReportTextBaustein), ref fReportTextBaustein, value); }
        }

        /// <summary>
        /// The four Description...RTF columns are separate unbounded strings, each filled
        /// independently. A column never assigned stays null.
        /// </summary>
        private string fDescriptiontblKursPoolRTF;
        [Size(SizeAttribute.Unlimited)]
        public string DescriptiontblKursPoolRTF
        {
            get { return fDescriptiontblKursPoolRTF; }
            set { SetPropertyValue<string>(nameof(DescriptiontblKursPoolRTF), ref fDescriptiontblKursPoolRTF, value); }
        }

        private string fDescriptionTblKursgruppenRTF;
        [Size(SizeAttribute.Unlimited)]
        public string DescriptionTblKursgruppenRTF
        {
            get { return fDescriptionTblKursgruppenRTF; }
            set { SetPropertyValue<string>(nameof(DescriptionTblKursgruppenRTF), ref fDescriptionTblKursgruppenRTF, value); }
        }

        private string fDescriptionTblCourseDetailedGroupingRTF;
        [Size(SizeAttribute.Unlimited)]
        public string DescriptionTblCourseDetailedGroupingRTF
        {
            get { return fDescriptionTblCourseDetailedGroupingRTF; }
            set { SetPropertyValue<string>(nameof(DescriptionTblCourseDetailedGroupingRTF), ref fDescriptionTblCourseDetailedGroupingRTF, value); }
        }

        private string fDescriptionTblCourseCategoryRTF;
        [Size(SizeAttribute.Unlimited)]
        public string DescriptionTblCourseCategoryRTF
        {
            get { return fDescriptionTblCourseCategoryRTF; }
            set { SetPropertyValue<string>(nameof(DescriptionTblCourseCategoryRTF), ref fDescriptionTblCourseCategoryRTF, value); }
        }

        private string frepGuidKursgruppe;
        /// <summary>
        /// The three 38-character references are stored as text, so a missing link shows up as null
        /// or empty rather than as a failed lookup.
        /// </summary>
        [Size(38)]
        public string repGuidKursgruppe
        {
            get { return frepGuidKursgruppe; }
            set { SetPropertyValue<string>(nameof(repGuidKursgruppe), ref frepGuidKursgruppe, value); }
        }

        private string frepGuidCourseDetailedGrouping;
        [Size(38)]
        public string repGuidCourseDetailedGrouping
        {
            get { return frepGuidCourseDetailedGrouping; }
            set { SetPropertyValue<string>(nameof(repGuidCourseDetailedGrouping), ref frepGuidCourseDetailedGrouping, value); }
        }

        private string frepGuidCourseCategory;
        [Size(38)]
        public string repGuidCourseCategory
        {
            get { return frepGuidCourseCategory; }
            set { SetPropertyValue<string>(nameof(repGuidCourseCategory), ref frepGuidCourseCategory, value); }
        }

        /// <summary>
        /// The customOrder ints and KursPoolSortOrder are plain sort keys with no uniqueness. Two
        /// rows both left at the default 0 tie, so an ordering by these fields alone leaves such
        /// rows in no defined order.
        /// </summary>
        private int fcustomOrderKurspool;
        public int customOrderKurspool
        {
            get { return fcustomOrderKurspool; }
            set { SetPropertyValue<int>(nameof(customOrderKurspool), ref fcustomOrderKurspool, value); }
        }

        private int fcustomOrderKursgruppen;
        public int customOrderKursgruppen
        {
            get { return fcustomOrderKursgruppen; }
            set { SetPropertyValue<int>(nameof(customOrderKursgruppen), ref fcustomOrderKursgruppen, value); }
        }

        private int fcustomOrderCourseDetailedGrouping;
        public int customOrderCourseDetailedGrouping
        {
            get { return fcustomOrderCourseDetailedGrouping; }
            set { SetPropertyValue<int>(nameof(customOrderCourseDetailedGrouping), ref fcustomOrderCourseDetailedGrouping, value); }
        }

        private int fcustomOrderCourseCategories;
        public int customOrderCourseCategories
        {
            get { return fcustomOrderCourseCategories; }
            set { SetPropertyValue<int>(nameof(customOrderCourseCategories), ref fcustomOrderCourseCategories, value); }
        }

        private int fKursPoolSortOrder;
        public int KursPoolSortOrder
        {
            get { return fKursPoolSortOrder; }
            set { SetPropertyValue<int>(nameof(KursPoolSortOrder), ref fKursPoolSortOrder, value); }
        }

        private int fshadowitemGroup;
        public int shadowitemGroup
        {
            get { return fshadowitemGroup; }
            set { SetPropertyValue<int>(nameof(shadowitemGroup), ref fshadowitemGroup, value); }
        }

        private string fTextBaustein1;
        /// <summary>
        /// TextBaustein1 to TextBaustein4 are four independent unbounded text slots. A slot that is
        /// never assigned stays null.
        /// </summary>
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

        private string fcustomersPreRequisits;
        [Size(SizeAttribute.Unlimited)]
        public string customersPreRequisits
        {
            get { return fcustomersPreRequisits; }
            set { SetPropertyValue<string>(nameof(customersPreRequisits), ref fcustomersPreRequisits, value); }
        }

        private string fCreditPoints;
        /// <summary>
        /// CreditPoints is stored as text, not as a number, so it cannot be summed or compared
        /// numerically without parsing it first.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string CreditPoints
        {
            get { return fCreditPoints; }
            set { SetPropertyValue<string>(nameof(CreditPoints), ref fCreditPoints, value); }
        }

        private string fCourseUnitTranslation;
        [Size(SizeAttribute.Unlimited)]
        public string CourseUnitTranslation
        {
            get { return fCourseUnitTranslation; }
            set { SetPropertyValue<string>(nameof(CourseUnitTranslation), ref fCourseUnitTranslation, value); }
        }

        private string fStundenEinzelbeschreibungen;
        [Size(SizeAttribute.Unlimited)]
        public string StundenEinzelbeschreibungen
        {
            get { return fStundenEinzelbeschreibungen; }
            set { SetPropertyValue<string>(nameof(StundenEinzelbeschreibungen), ref fStundenEinzelbeschreibungen, value); }
        }

        /// <summary>
        /// The four multiSelectableItems columns, from primary to quaternary, are unbounded
        /// strings. Any list format inside them is set by whatever writes the row; this class
        /// imposes none.
        /// </summary>
        private string fmultiSelectableItemsPrimary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsPrimary
        {
            get { return fmultiSelectableItemsPrimary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsPrimary), ref fmultiSelectableItemsPrimary, value); }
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

        private string fDatum;
        /// <summary>
        /// Datum and Uhrzeiten are display text kept apart from the DateTime fields below. As text
        /// they sort by character, so "10" comes before "9", unlike a real date comparison.
        /// </summary>
        [Size(255)]
        public string Datum
        {
            get { return fDatum; }
            set { SetPropertyValue<string>(nameof(Datum), ref fDatum, value); }
        }

        private string fUhrzeiten;
        [Size(255)]
        public string Uhrzeiten
        {
            get { return fUhrzeiten; }
            set { SetPropertyValue<string>(nameof(Uhrzeiten), ref fUhrzeiten, value); }
        }

        private string fWochentagKurz;
        [Size(100)]
        public string WochentagKurz
        {
            get { return fWochentagKurz; }
            set { SetPropertyValue<string>(nameof(WochentagKurz), ref fWochentagKurz, value); }
        }

        private string fStartTimeForDifferentCourseTypes;
        [Size(255)]
        public string StartTimeForDifferentCourseTypes
        {
            get { return fStartTimeForDifferentCourseTypes; }
            set { SetPropertyValue<string>(nameof(StartTimeForDifferentCourseTypes), ref fStartTimeForDifferentCourseTypes, value); }
        }

        private string fallUniqueWeekdays;
        [Size(255)]
        public string allUniqueWeekdays
        {
            get { return fallUniqueWeekdays; }
            set { SetPropertyValue<string>(nameof(allUniqueWeekdays), ref fallUniqueWeekdays, value); }
        }

        private DateTime fStartTime;
        /// <summary>
        /// StartTime, EndTime and the other DateTime fields are non-nullable, so a date never set
        /// reads as DateTime.MinValue rather than null. Nothing checks that EndTime is not earlier
        /// than StartTime.
        /// </summary>
        public DateTime StartTime
        {
            get { return fStartTime; }
            set { SetPropertyValue<DateTime>(nameof(StartTime), ref fStartTime, value); }
        }

        private DateTime fEndTime;
        public DateTime EndTime
        {
            get { return fEndTime; }
            set { SetPropertyValue<DateTime>(nameof(EndTime), ref fEndTime, value); }
        }

        private DateTime fgetRealLastDate;
        /// <summary>
        /// Despite its get prefix, getRealLastDate is a stored column and not a computed value. It
        /// changes only when it is assigned.
        /// </summary>
        public DateTime getRealLastDate
        {
            get { return fgetRealLastDate; }
            set { SetPropertyValue<DateTime>(nameof(getRealLastDate), ref fgetRealLastDate, value); }
        }

        private DateTime flastCalculatedBookingDate;
        /// <summary>
        /// lastCalculatedBookingDate and ParsedNextTrainingDate hold whatever was written last.
        /// They do not advance on their own as time passes.
        /// </summary>
        public DateTime lastCalculatedBookingDate
        {
            get { return flastCalculatedBookingDate; }
            set { SetPropertyValue<DateTime>(nameof(lastCalculatedBookingDate), ref flastCalculatedBookingDate, value); }
        }

        private DateTime fParsedNextTrainingDate;
        public DateTime ParsedNextTrainingDate
        {
            get { return fParsedNextTrainingDate; }
            set { SetPropertyValue<DateTime>(nameof(ParsedNextTrainingDate), ref fParsedNextTrainingDate, value); }
        }

        private string fTimeLineDate;
        /// <summary>
        /// TimeLineDate and TimeLineDateWithLocationLink are separate unbounded strings. Updating
        /// one leaves the other unchanged.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string TimeLineDate
        {
            get { return fTimeLineDate; }
            set { SetPropertyValue<string>(nameof(TimeLineDate), ref fTimeLineDate, value); }
        }

        private string fTimeLineDateWithLocationLink;
        [Size(SizeAttribute.Unlimited)]
        public string TimeLineDateWithLocationLink
        {
            get { return fTimeLineDateWithLocationLink; }
            set { SetPropertyValue<string>(nameof(TimeLineDateWithLocationLink), ref fTimeLineDateWithLocationLink, value); }
        }

        private int fgetKursStunden;
        /// <summary>
        /// getKursStunden is also a stored value and not a calculation. As an int it holds whole
        /// numbers only, so a count such as 1.5 hours cannot be represented.
        /// </summary>
        public int getKursStunden
        {
            get { return fgetKursStunden; }
            set { SetPropertyValue<int>(nameof(getKursStunden), ref fgetKursStunden, value); }
        }

        private int fStatus;
        /// <summary>
        /// Status stores a number and StatusName a text of up to 100 characters. The class keeps no
        /// mapping between the two, so they can disagree.
        /// </summary>
        public int Status
        {
            get { return fStatus; }
            set { SetPropertyValue<int>(nameof(Status), ref fStatus, value); }
        }

        private string fStatusName;
        [Size(100)]
        public string StatusName
        {
            get { return fStatusName; }
            set { SetPropertyValue<string>(nameof(StatusName), ref fStatusName, value); }
        }

        private KursFormen fKursForm;
        public KursFormen KursForm
        {
            get { return fKursForm; }
            set { SetPropertyValue<KursFormen>(nameof(KursForm), ref fKursForm, value); }
        }

        private int fKursFarbe;
        public int KursFarbe
        {
            get { return fKursFarbe; }
            set { SetPropertyValue<int>(nameof(KursFarbe), ref fKursFarbe, value); }
        }

        private decimal fBruttoPreis;
        /// <summary>
        /// BruttoPreis, AnzeigePreis and Sonderpreis are independent decimals. The class derives
        /// neither the displayed price nor any VAT amount, so each holds exactly what was assigned.
        /// </summary>
        public decimal BruttoPreis
        {
            get { return fBruttoPreis; }
            set { SetPropertyValue<decimal>(nameof(BruttoPreis), ref fBruttoPreis, value); }
        }

        private decimal fAnzeigePreis;
        public decimal AnzeigePreis
        {
            get { return fAnzeigePreis; }
            set { SetPropertyValue<decimal>(nameof(AnzeigePreis), ref fAnzeigePreis, value); }
        }

        private decimal fSonderpreis;
        public decimal Sonderpreis
        {
            get { return fSonderpreis; }
            set { SetPropertyValue<decimal>(nameof(Sonderpreis), ref fSonderpreis, value); }
        }

        /// <summary>
        /// istSonderPreis is a flag of its own. Sonderpreis keeps its value whether or not the flag
        /// is set, so a non-zero Sonderpreis alone does not mark a special price.
        /// </summary>
        private bool fistSonderPreis;
        public bool istSonderPreis
        {
            get { return fistSonderPreis; }
            set { SetPropertyValue<bool>(nameof(istSonderPreis), ref fistSonderPreis, value); }
        }

        private decimal fVAT;
        /// <summary>
        /// VAT is a decimal without a range check; zero or negative values are stored as given.
        /// </summary>
        public decimal VAT
        {
            get { return fVAT; }
            set { SetPropertyValue<decimal>(nameof(VAT), ref fVAT, value); }
        }

        private string fPricePerUnitForDisplay;
        [Size(SizeAttribute.Unlimited)]
        public string PricePerUnitForDisplay
        {
            get { return fPricePerUnitForDisplay; }
            set { SetPropertyValue<string>(nameof(PricePerUnitForDisplay), ref fPricePerUnitForDisplay, value); }
        }

        private string fextendedPriceInformation;
        [Size(SizeAttribute.Unlimited)]
        public string extendedPriceInformation
        {
            get { return fextendedPriceInformation; }
            set { SetPropertyValue<string>(nameof(extendedPriceInformation), ref fextendedPriceInformation, value); }
        }

        private bool fuseAlternativePriceInformation;
        /// <summary>
        /// useAlternativePriceInformation and alternativePriceInformation are independent. Clearing
        /// the flag keeps the text, and setting the flag does not require any text.
        /// </summary>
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

        private bool fuseExtrakostenTabelleBeiBuchung;
        /// <summary>
        /// useExtrakostenTabelleBeiBuchung and NutzeTarife default to false on any row that never
        /// sets them.
        /// </summary>
        public bool useExtrakostenTabelleBeiBuchung
        {
            get { return fuseExtrakostenTabelleBeiBuchung; }
            set { SetPropertyValue<bool>(nameof(useExtrakostenTabelleBeiBuchung), ref fuseExtrakostenTabelleBeiBuchung, value); }
        }

        private bool fNutzeTarife;
        public bool NutzeTarife
        {
            get { return fNutzeTarife; }
            set { SetPropertyValue<bool>(nameof(NutzeTarife), ref fNutzeTarife, value); }
        }

        private string fRepGuidFromMitgliedschaften;
        /// <summary>
        /// Unlike the 38-character Guid columns, RepGuidFromMitgliedschaften is unbounded, so it
        /// has room for more than one Guid string.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string RepGuidFromMitgliedschaften
        {
            get { return fRepGuidFromMitgliedschaften; }
            set { SetPropertyValue<string>(nameof(RepGuidFromMitgliedschaften), ref fRepGuidFromMitgliedschaften, value); }
        }

        private string fGuidIDFromProducts;
        /// <summary>
        /// GuidIDFromProducts holds a single 38-character Guid string. The IsProductResource and
        /// IsTarifProduct flags below are independent, and nothing prevents both from being true.
        /// </summary>
        [Size(38)]
        public string GuidIDFromProducts
        {
            get { return fGuidIDFromProducts; }
            set { SetPropertyValue<string>(nameof(GuidIDFromProducts), ref fGuidIDFromProducts, value); }
        }

        private bool fIsProductResource;
        public bool IsProductResource
        {
            get { return fIsProductResource; }
            set { SetPropertyValue<bool>(nameof(IsProductResource), ref fIsProductResource, value); }
        }

        private bool fIsTarifProduct;
        public bool IsTarifProduct
        {
            get { return fIsTarifProduct; }
            set { SetPropertyValue<bool>(nameof(IsTarifProduct), ref fIsTarifProduct, value); }
        }

        private string fSameKursPoolProductAsRepGuid;
        /// <summary>
        /// SameKursPoolProductAsRepGuid carries no Indexed attribute, unlike repGuid and
        /// GuidKursID. Filtering rows by it therefore gets no index support.
        /// </summary>
        [Size(38)]
        public string SameKursPoolProductAsRepGuid
        {
            get { return fSameKursPoolProductAsRepGuid; }
            set { SetPropertyValue<string>(nameof(SameKursPoolProductAsRepGuid), ref fSameKursPoolProductAsRepGuid, value); }
        }

        private int fTeilnehmerAnzahl;
        /// <summary>
        /// TeilnehmerAnzahl, TeilnehmerLimit and TeilnehmerMin are unchecked ints. For example, 12
        /// participants against a limit of 10 is stored as is, and so are negative numbers or a
        /// minimum above the limit.
        /// </summary>
        public int TeilnehmerAnzahl
        {
            get { return fTeilnehmerAnzahl; }
            set { SetPropertyValue<int>(nameof(TeilnehmerAnzahl), ref fTeilnehmerAnzahl, value); }
        }

        private int fTeilnehmerLimit;
        public int TeilnehmerLimit
        {
            get { return fTeilnehmerLimit; }
            set { SetPropertyValue<int>(nameof(TeilnehmerLimit), ref fTeilnehmerLimit, value); }
        }

        private int fTeilnehmerMin;
        public int TeilnehmerMin
        {
            get { return fTeilnehmerMin; }
            set { SetPropertyValue<int>(nameof(TeilnehmerMin), ref fTeilnehmerMin, value); }
        }

        private bool fTeilnehmerUnlimited;
        /// <summary>
        /// TeilnehmerUnlimited does not clear TeilnehmerLimit. A row can therefore carry both a
        /// limit of 10 and the unlimited flag at once.
        /// </summary>
        public bool TeilnehmerUnlimited
        {
            get { return fTeilnehmerUnlimited; }
            set { SetPropertyValue<bool>(nameof(TeilnehmerUnlimited), ref fTeilnehmerUnlimited, value); }
        }

        private int fWarteliste;
        /// <summary>
        /// Warteliste and NachholerAnzahl are copied numbers, not counts taken from booking rows,
        /// so they reflect only the moment they were written.
        /// </summary>
        public int Warteliste
        {
            get { return fWarteliste; }
            set { SetPropertyValue<int>(nameof(Warteliste), ref fWarteliste, value); }
        }

        private int fNachholerAnzahl;
        public int NachholerAnzahl
        {
            get { return fNachholerAnzahl; }
            set { SetPropertyValue<int>(nameof(NachholerAnzahl), ref fNachholerAnzahl, value); }
        }

        private bool fUseWaitinglistBooking;
        public bool UseWaitinglistBooking
        {
            get { return fUseWaitinglistBooking; }
            set { SetPropertyValue<bool>(nameof(UseWaitinglistBooking), ref fUseWaitinglistBooking, value); }
        }

        private bool fAnmeldungErfoderlich;
        public bool AnmeldungErfoderlich
        {
            get { return fAnmeldungErfoderlich; }
            set { SetPropertyValue<bool>(nameof(AnmeldungErfoderlich), ref fAnmeldungErfoderlich, value); }
        }

        private bool fisWebPublished;
        /// <summary>
        /// isWebPublished and isNotBookable are independent, so a row can be published but not
        /// bookable. With both left false, a row is unpublished and not marked as unbookable.
        /// </summary>
        public bool isWebPublished
        {
            get { return fisWebPublished; }
            set { SetPropertyValue<bool>(nameof(isWebPublished), ref fisWebPublished, value); }
        }

        private bool fisNotBookable;
        public bool isNotBookable
        {
            get { return fisNotBookable; }
            set { SetPropertyValue<bool>(nameof(isNotBookable), ref fisNotBookable, value); }
        }

        private bool fisPromotedCourse;
        public bool isPromotedCourse
        {
            get { return fisPromotedCourse; }
            set { SetPropertyValue<bool>(nameof(isPromotedCourse), ref fisPromotedCourse, value); }
        }

        private bool fIsScholarCourse;
        public bool IsScholarCourse
        {
            get { return fIsScholarCourse; }
            set { SetPropertyValue<bool>(nameof(IsScholarCourse), ref fIsScholarCourse, value); }
        }

        private bool fuseEducationsHelpVoucher;
        public bool useEducationsHelpVoucher
        {
            get { return fuseEducationsHelpVoucher; }
            set { SetPropertyValue<bool>(nameof(useEducationsHelpVoucher), ref fuseEducationsHelpVoucher, value); }
        }

        private bool fUseParticpantQulificationOverride;
        /// <summary>
        /// This flag and ParticipantQualificationOverrideText below are stored separately. Any text
        /// stays in the row after the flag is cleared.
        /// </summary>
        public bool UseParticpantQulificationOverride
        {
            get { return fUseParticpantQulificationOverride; }
            set { SetPropertyValue<bool>(nameof(UseParticpantQulificationOverride), ref fUseParticpantQulificationOverride, value); }
        }

        private string fParticipantQualificationOverrideText;
        [Size(SizeAttribute.Unlimited)]
        public string ParticipantQualificationOverrideText
        {
            get { return fParticipantQualificationOverrideText; }
            set { SetPropertyValue<string>(nameof(ParticipantQualificationOverrideText), ref fParticipantQualificationOverrideText, value); }
        }

        private string fCoursePredecessorsFromCourseBasics;
        /// <summary>
        /// CoursePredecessorsFromCourseBasics, preVisitedCoursesFromCourseBasics and
        /// groupedCourseItems are unbounded strings. Whatever separator or format they use is set
        /// by the writer.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string CoursePredecessorsFromCourseBasics
        {
            get { return fCoursePredecessorsFromCourseBasics; }
            set { SetPropertyValue<string>(nameof(CoursePredecessorsFromCourseBasics), ref fCoursePredecessorsFromCourseBasics, value); }
        }

        private string fpreVisitedCoursesFromCourseBasics;
        [Size(SizeAttribute.Unlimited)]
        public string preVisitedCoursesFromCourseBasics
        {
            get { return fpreVisitedCoursesFromCourseBasics; }
            set { SetPropertyValue<string>(nameof(preVisitedCoursesFromCourseBasics), ref fpreVisitedCoursesFromCourseBasics, value); }
        }

        private string fgroupedCourseItems;
        [Size(SizeAttribute.Unlimited)]
        public string groupedCourseItems
        {
            get { return fgroupedCourseItems; }
            set { SetPropertyValue<string>(nameof(groupedCourseItems), ref fgroupedCourseItems, value); }
        }

        private string fcourseBookingOptionsGeneral;
        /// <summary>
        /// courseBookingOptionsGeneral and webMultiBookingMechanism are 100-character strings
        /// rather than typed values, so any text, including an unknown option, is stored as given.
        /// </summary>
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

        private bool fUseExternalLinkForBooking;
        /// <summary>
        /// UseExternalLinkForBooking and ExternalLinkForBooking are independent. The 500-character
        /// link is neither checked as a URL nor cleared when the flag is false.
        /// </summary>
        public bool UseExternalLinkForBooking
        {
            get { return fUseExternalLinkForBooking; }
            set { SetPropertyValue<bool>(nameof(UseExternalLinkForBooking), ref fUseExternalLinkForBooking, value); }
        }

        private string fExternalLinkForBooking;
        [Size(500)]
        public string ExternalLinkForBooking
        {
            get { return fExternalLinkForBooking; }
            set { SetPropertyValue<string>(nameof(ExternalLinkForBooking), ref fExternalLinkForBooking, value); }
        }

        private string fShortURLName;
        [Size(255)]
        public string ShortURLName
        {
            get { return fShortURLName; }
            set { SetPropertyValue<string>(nameof(ShortURLName), ref fShortURLName, value); }
        }

        private string fHiddenField1;
        [Size(SizeAttribute.Unlimited)]
        public string HiddenField1
        {
            get { return fHiddenField1; }
            set { SetPropertyValue<string>(nameof(HiddenField1), ref fHiddenField1, value); }
        }

        private string fWebBemerkung;
        [Size(SizeAttribute.Unlimited)]
        public string WebBemerkung
        {
            get { return fWebBemerkung; }
            set { SetPropertyValue<string>(nameof(WebBemerkung), ref fWebBemerkung, value); }
        }

        private string fWebinarLink;
        /// <summary>
        /// WebinarLink and IsWebinar below are likewise unlinked. A link can be present while
        /// IsWebinar stays false.
        /// </summary>
        [Size(500)]
        public string WebinarLink
        {
            get { return fWebinarLink; }
            set { SetPropertyValue<string>(nameof(WebinarLink), ref fWebinarLink, value); }
        }

        private bool fIsWebinar;
        public bool IsWebinar
        {
            get { return fIsWebinar; }
            set { SetPropertyValue<bool>(nameof(IsWebinar), ref fIsWebinar, value); }
        }

        private string fPreviewVideoLink;
        [Size(500)]
        public string PreviewVideoLink
        {
            get { return fPreviewVideoLink; }
            set { SetPropertyValue<string>(nameof(PreviewVideoLink), ref fPreviewVideoLink, value); }
        }

        private string fparsedHTML;
        /// <summary>
        /// parsedHTML holds text only; nothing in this class parses, escapes or checks it.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string parsedHTML
        {
            get { return fparsedHTML; }
            set { SetPropertyValue<string>(nameof(parsedHTML), ref fparsedHTML, value); }
        }

        private int fKursOrtID;
        /// <summary>
        /// The location appears both as the int KursOrtID and as the Guid strings below. They are
        /// not cross-checked, so changing one leaves the others as they were.
        /// </summary>
        public int KursOrtID
        {
            get { return fKursOrtID; }
            set { SetPropertyValue<int>(nameof(KursOrtID), ref fKursOrtID, value); }
        }

        private string flocationsRepGuid;
        [Size(38)]
        public string locationsRepGuid
        {
            get { return flocationsRepGuid; }
            set { SetPropertyValue<string>(nameof(locationsRepGuid), ref flocationsRepGuid, value); }
        }

        private string fRoomsRepGuid;
        [Size(38)]
        public string RoomsRepGuid
        {
            get { return fRoomsRepGuid; }
            set { SetPropertyValue<string>(nameof(RoomsRepGuid), ref fRoomsRepGuid, value); }
        }

        private string fGuidCourseRoom;
        [Size(38)]
        public string GuidCourseRoom
        {
            get { return fGuidCourseRoom; }
            set { SetPropertyValue<string>(nameof(GuidCourseRoom), ref fGuidCourseRoom, value); }
        }

        private string fOrt;
        [Size(255)]
        public string Ort
        {
            get { return fOrt; }
            set { SetPropertyValue<string>(nameof(Ort), ref fOrt, value); }
        }

        private string fStandort;
        [Size(255)]
        public string Standort
        {
            get { return fStandort; }
            set { SetPropertyValue<string>(nameof(Standort), ref fStandort, value); }
        }

        private string fStandortname;
        [Size(255)]
        public string Standortname
        {
            get { return fStandortname; }
            set { SetPropertyValue<string>(nameof(Standortname), ref fStandortname, value); }
        }

        private string fRaum;
        [Size(255)]
        public string Raum
        {
            get { return fRaum; }
            set { SetPropertyValue<string>(nameof(Raum), ref fRaum, value); }
        }

        private int fRaumFarbe;
        public int RaumFarbe
        {
            get { return fRaumFarbe; }
            set { SetPropertyValue<int>(nameof(RaumFarbe), ref fRaumFarbe, value); }
        }

        private string fadressLocation;
        /// <summary>
        /// adressLocation and adressLocationReverse are stored next to the separate City,
        /// PostalCode and Street parts. The parts are not derived from the full strings, so the two
        /// forms can disagree.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string adressLocation
        {
            get { return fadressLocation; }
            set { SetPropertyValue<string>(nameof(adressLocation), ref fadressLocation, value); }
        }

        private string fadressLocationReverse;
        [Size(SizeAttribute.Unlimited)]
        public string adressLocationReverse
        {
            get { return fadressLocationReverse; }
            set { SetPropertyValue<string>(nameof(adressLocationReverse), ref fadressLocationReverse, value); }
        }

        private string fadressLocationCity;
        [Size(255)]
        public string adressLocationCity
        {
            get { return fadressLocationCity; }
            set { SetPropertyValue<string>(nameof(adressLocationCity), ref fadressLocationCity, value); }
        }

        private string fadressLocationPostalCode;
        /// <summary>
        /// The postal code is text capped at 20 characters, so a code such as 01067 keeps its
        /// leading zero instead of becoming 1067.
        /// </summary>
        [Size(20)]
        public string adressLocationPostalCode
        {
            get { return fadressLocationPostalCode; }
            set { SetPropertyValue<string>(nameof(adressLocationPostalCode), ref fadressLocationPostalCode, value); }
        }

        private string fadressLocationStreet;
        [Size(255)]
        public string adressLocationStreet
        {
            get { return fadressLocationStreet; }
            set { SetPropertyValue<string>(nameof(adressLocationStreet), ref fadressLocationStreet, value); }
        }

        private int fTNID;
        /// <summary>
        /// TNID and VeranstalterAdresse are int identifiers with no XPO reference; 0 is the value
        /// of an unset field.
        /// </summary>
        public int TNID
        {
            get { return fTNID; }
            set { SetPropertyValue<int>(nameof(TNID), ref fTNID, value); }
        }

        private int fVeranstalterAdresse;
        public int VeranstalterAdresse
        {
            get { return fVeranstalterAdresse; }
            set { SetPropertyValue<int>(nameof(VeranstalterAdresse), ref fVeranstalterAdresse, value); }
        }

        private string fGuidCourseleader;
        /// <summary>
        /// GuidCourseleader holds a single 38-character Guid string. The all... course-leader
        /// fields further down are unbounded and can hold several entries.
        /// </summary>
        [Size(38)]
        public string GuidCourseleader
        {
            get { return fGuidCourseleader; }
            set { SetPropertyValue<string>(nameof(GuidCourseleader), ref fGuidCourseleader, value); }
        }

        private string fDisplayedName;
        [Size(255)]
        public string DisplayedName
        {
            get { return fDisplayedName; }
            set { SetPropertyValue<string>(nameof(DisplayedName), ref fDisplayedName, value); }
        }

        private string fTrainer;
        [Size(255)]
        public string Trainer
        {
            get { return fTrainer; }
            set { SetPropertyValue<string>(nameof(Trainer), ref fTrainer, value); }
        }

        private string fallCourseleadersNames;
        /// <summary>
        /// Course leaders appear in several parallel forms: names, Guids and link text, each also
        /// in an OfAllDays variant. These are separate strings, so keeping them in matching order
        /// is left to the writer.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string allCourseleadersNames
        {
            get { return fallCourseleadersNames; }
            set { SetPropertyValue<string>(nameof(allCourseleadersNames), ref fallCourseleadersNames, value); }
        }

        private string fallCourseLeadersAsGuid;
        [Size(SizeAttribute.Unlimited)]
        public string allCourseLeadersAsGuid
        {
            get { return fallCourseLeadersAsGuid; }
            set { SetPropertyValue<string>(nameof(allCourseLeadersAsGuid), ref fallCourseLeadersAsGuid, value); }
        }

        private string fallCourseLeadersNamesAsLink;
        [Size(SizeAttribute.Unlimited)]
        public string allCourseLeadersNamesAsLink
        {
            get { return fallCourseLeadersNamesAsLink; }
            set { SetPropertyValue<string>(nameof(allCourseLeadersNamesAsLink), ref fallCourseLeadersNamesAsLink, value); }
        }

        private string fallCourseLeadersOfAllDays;
        [Size(SizeAttribute.Unlimited)]
        public string allCourseLeadersOfAllDays
        {
            get { return fallCourseLeadersOfAllDays; }
            set { SetPropertyValue<string>(nameof(allCourseLeadersOfAllDays), ref fallCourseLeadersOfAllDays, value); }
        }

        private string fallCourseLeadersOfAllDaysAsLink;
        [Size(SizeAttribute.Unlimited)]
        public string allCourseLeadersOfAllDaysAsLink
        {
            get { return fallCourseLeadersOfAllDaysAsLink; }
            set { SetPropertyValue<string>(nameof(allCourseLeadersOfAllDaysAsLink), ref fallCourseLeadersOfAllDaysAsLink, value); }
        }

        private string fallCourseleadersGuidsAllDays;
        [Size(SizeAttribute.Unlimited)]
        public string allCourseleadersGuidsAllDays
        {
            get { return fallCourseleadersGuidsAllDays; }
            set { SetPropertyValue<string>(nameof(allCourseleadersGuidsAllDays), ref fallCourseleadersGuidsAllDays, value); }
        }

        private string funscheduledCourseRepGuidFromKursPool;
        /// <summary>
        /// unscheduledCourseRepGuidFromKursPool is a single 38-character Guid string like the other
        /// references, and it is null when never set.
        /// </summary>
        [Size(38)]
        public string unscheduledCourseRepGuidFromKursPool
        {
            get { return funscheduledCourseRepGuidFromKursPool; }
            set { SetPropertyValue<string>(nameof(unscheduledCourseRepGuidFromKursPool), ref funscheduledCourseRepGuidFromKursPool, value); }
        }
    }
}
