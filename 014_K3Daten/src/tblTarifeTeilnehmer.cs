/*
 * Maps one booked contract row to its database table through XPO and keeps the row's state in sync
 * with a session. Each plain property keeps a backing field and writes it through
 * SetPropertyValue, so the owning session notices the change and saves it on commit. The five
 * byte-array properties are Delayed blobs with no backing field; they hold serialized objects that
 * the get/set helper methods at the end turn into lists or objects and back. The PersistentAlias
 * properties read values through the references (participant, tariff, course entry, orderer) as
 * criteria expressions. The three XPCollection properties are the one-to-many ends of associations
 * whose other ends sit on the payment, invoice and order classes.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Gebuchter Tarif (Vertrag) eines Teilnehmers, meist zu einem Kurs: Laufzeit, Besteller, Rabatte,
    /// Zahlungsmethode, Vertragshistorie; die Zahlungstermine (tblCashTermine) hängen an ihm.
    /// </summary>
    public class tblTarifeTeilnehmer : XPCustomObject
    {
        /// <summary>
        /// The object belongs to the given session; references assigned to it must be loaded in
        /// that same session, because XPO rejects objects from different sessions in one
        /// association or reference.
        /// </summary>
        public tblTarifeTeilnehmer(Session session) : base(session) { }
        /// <summary>
        /// Uses XPO's Session.DefaultSession, so the object only works where that default session
        /// is connected to the intended database.
        /// </summary>
        public tblTarifeTeilnehmer() : base(Session.DefaultSession) { }

        private int fAutoIDNMTeilnehmerTarife;
        /// <summary>
        /// Key(true) lets the database generate the key, so the value stays 0 on a new object until
        /// the session has saved it.
        /// </summary>
        [Key(true)]
        public int AutoIDNMTeilnehmerTarife
        {
            get { return fAutoIDNMTeilnehmerTarife; }
            // SetPropertyValue compares old and new value and only marks the object modified and
            // raises the change notification when they differ; every setter below follows this
            // pattern.
            set { SetPropertyValue<int>(nameof(AutoIDNMTeilnehmerTarife), ref fAutoIDNMTeilnehmerTarife, value); }
        }

        private string frepGuid;
        /// <summary>
        /// 38 characters fit a Guid written with braces and hyphens (32 hex digits, 4 hyphens, 2
        /// braces); the index lets lookups by this string avoid a table scan.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private tblTeilnehmer fRefToTeilnehmer;
        /// <summary>
        /// The association name pairs this reference with the collection of the same name on
        /// tblTeilnehmer, so XPO keeps that collection in step when this value changes.
        /// </summary>
        [Association("TarifeTeilnehmer")]
        public tblTeilnehmer RefToTeilnehmer
        {
            get { return fRefToTeilnehmer; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(RefToTeilnehmer), ref fRefToTeilnehmer, value); }
        }

        /// <summary>
        /// Stored as a plain foreign key without an association, so no collection on the tariff
        /// side is updated when it changes; the Description and tarifDescription aliases read
        /// through it.
        /// </summary>
        private tblMitgliedschaft fRefIDToTarif;
        public tblMitgliedschaft RefIDToTarif
        {
            get { return fRefIDToTarif; }
            set { SetPropertyValue<tblMitgliedschaft>(nameof(RefIDToTarif), ref fRefIDToTarif, value); }
        }

        private tblKursTimelineMainEntry fGuidIDFromCourse;
        public tblKursTimelineMainEntry GuidIDFromCourse
        {
            get { return fGuidIDFromCourse; }
            set { SetPropertyValue<tblKursTimelineMainEntry>(nameof(GuidIDFromCourse), ref fGuidIDFromCourse, value); }
        }

        /// <summary>
        /// A second participant reference, separate from RefToTeilnehmer; invoiceReceiverID reads
        /// its TNID, so it may point to someone other than the participant.
        /// </summary>
        private tblTeilnehmer fBesteller;
        public tblTeilnehmer Besteller
        {
            get { return fBesteller; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(Besteller), ref fBesteller, value); }
        }

        private tblTeilnehmer fApplicant;
        public tblTeilnehmer Applicant
        {
            get { return fApplicant; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(Applicant), ref fApplicant, value); }
        }

        /// <summary>
        /// Points to another row of this same table; null when no other contract is referenced.
        /// </summary>
        private tblTarifeTeilnehmer fVerrechnungsID;
        public tblTarifeTeilnehmer VerrechnungsID
        {
            get { return fVerrechnungsID; }
            set { SetPropertyValue<tblTarifeTeilnehmer>(nameof(VerrechnungsID), ref fVerrechnungsID, value); }
        }

        private Projects fAttachedProject;
        public Projects AttachedProject
        {
            get { return fAttachedProject; }
            set { SetPropertyValue<Projects>(nameof(AttachedProject), ref fAttachedProject, value); }
        }

        /// <summary>
        /// DateTime here is not nullable, so an unset date is DateTime.MinValue rather than null;
        /// the same holds for ToDate and the other dates below.
        /// </summary>
        private DateTime fFromDate;
        public DateTime FromDate
        {
            get { return fFromDate; }
            set { SetPropertyValue<DateTime>(nameof(FromDate), ref fFromDate, value); }
        }

        private DateTime fToDate;
        public DateTime ToDate
        {
            get { return fToDate; }
            set { SetPropertyValue<DateTime>(nameof(ToDate), ref fToDate, value); }
        }

        private bool fExpired;
        public bool Expired
        {
            get { return fExpired; }
            set { SetPropertyValue<bool>(nameof(Expired), ref fExpired, value); }
        }

        private int fCountDatesLeft;
        public int CountDatesLeft
        {
            get { return fCountDatesLeft; }
            set { SetPropertyValue<int>(nameof(CountDatesLeft), ref fCountDatesLeft, value); }
        }

        private int fGroupIndex;
        public int GroupIndex
        {
            get { return fGroupIndex; }
            set { SetPropertyValue<int>(nameof(GroupIndex), ref fGroupIndex, value); }
        }

        private bool fDurchMitgliedschaftAbgerechnet;
        public bool DurchMitgliedschaftAbgerechnet
        {
            get { return fDurchMitgliedschaftAbgerechnet; }
            set { SetPropertyValue<bool>(nameof(DurchMitgliedschaftAbgerechnet), ref fDurchMitgliedschaftAbgerechnet, value); }
        }

        private bool fisFinalAccounted;
        public bool isFinalAccounted
        {
            get { return fisFinalAccounted; }
            set { SetPropertyValue<bool>(nameof(isFinalAccounted), ref fisFinalAccounted, value); }
        }

        private string fBuchungsvermerk;
        /// <summary>
        /// SizeAttribute.Unlimited makes XPO create a large text column instead of a length-limited
        /// one.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Buchungsvermerk
        {
            get { return fBuchungsvermerk; }
            set { SetPropertyValue<string>(nameof(Buchungsvermerk), ref fBuchungsvermerk, value); }
        }

        private string fInternalNote;
        [Size(SizeAttribute.Unlimited)]
        public string InternalNote
        {
            get { return fInternalNote; }
            set { SetPropertyValue<string>(nameof(InternalNote), ref fInternalNote, value); }
        }

        private string fCreator;
        [Size(100)]
        public string Creator
        {
            get { return fCreator; }
            set { SetPropertyValue<string>(nameof(Creator), ref fCreator, value); }
        }

        private DateTime fdateCreate;
        public DateTime dateCreate
        {
            get { return fdateCreate; }
            set { SetPropertyValue<DateTime>(nameof(dateCreate), ref fdateCreate, value); }
        }

        private string fAnmeldeart;
        [Size(100)]
        public string Anmeldeart
        {
            get { return fAnmeldeart; }
            set { SetPropertyValue<string>(nameof(Anmeldeart), ref fAnmeldeart, value); }
        }

        private string fRabattKartentext;
        [Size(SizeAttribute.Unlimited)]
        public string RabattKartentext
        {
            get { return fRabattKartentext; }
            set { SetPropertyValue<string>(nameof(RabattKartentext), ref fRabattKartentext, value); }
        }

        private string fRabattText;
        [Size(SizeAttribute.Unlimited)]
        public string RabattText
        {
            get { return fRabattText; }
            set { SetPropertyValue<string>(nameof(RabattText), ref fRabattText, value); }
        }

        private bool fRabattCard;
        public bool RabattCard
        {
            get { return fRabattCard; }
            set { SetPropertyValue<bool>(nameof(RabattCard), ref fRabattCard, value); }
        }

        private string fGutscheinCode;
        /// <summary>
        /// Same width and index as repGuid, so a code of up to 38 characters fits and lookups by it
        /// use the index.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string GutscheinCode
        {
            get { return fGutscheinCode; }
            set { SetPropertyValue<string>(nameof(GutscheinCode), ref fGutscheinCode, value); }
        }

        private decimal fabweichenderRabattkartenwert;
        public decimal abweichenderRabattkartenwert
        {
            get { return fabweichenderRabattkartenwert; }
            set { SetPropertyValue<decimal>(nameof(abweichenderRabattkartenwert), ref fabweichenderRabattkartenwert, value); }
        }

        private string fPreDocumentedVoucherCodes;
        [Size(SizeAttribute.Unlimited)]
        public string PreDocumentedVoucherCodes
        {
            get { return fPreDocumentedVoucherCodes; }
            set { SetPropertyValue<string>(nameof(PreDocumentedVoucherCodes), ref fPreDocumentedVoucherCodes, value); }
        }

        private bool fverguenstigterPreis;
        public bool verguenstigterPreis
        {
            get { return fverguenstigterPreis; }
            set { SetPropertyValue<bool>(nameof(verguenstigterPreis), ref fverguenstigterPreis, value); }
        }

        private string fExtraKostenTabelle;
        [Size(SizeAttribute.Unlimited)]
        public string ExtraKostenTabelle
        {
            get { return fExtraKostenTabelle; }
            set { SetPropertyValue<string>(nameof(ExtraKostenTabelle), ref fExtraKostenTabelle, value); }
        }

        /// <summary>
        /// XPO stores an enum as its underlying integer value, so reordering the enum's members
        /// would change the meaning of rows already saved.
        /// </summary>
        private languageChoise.languages fCustomerLanguage;
        public languageChoise.languages CustomerLanguage
        {
            get { return fCustomerLanguage; }
            set { SetPropertyValue<languageChoise.languages>(nameof(CustomerLanguage), ref fCustomerLanguage, value); }
        }

        private string fpaymentMethod;
        [Size(255)]
        public string paymentMethod
        {
            get { return fpaymentMethod; }
            set { SetPropertyValue<string>(nameof(paymentMethod), ref fpaymentMethod, value); }
        }

        private DateTime fcontractAndSepaConfirmedDate;
        public DateTime contractAndSepaConfirmedDate
        {
            get { return fcontractAndSepaConfirmedDate; }
            set { SetPropertyValue<DateTime>(nameof(contractAndSepaConfirmedDate), ref fcontractAndSepaConfirmedDate, value); }
        }

        private string fSEPAMandatsReference;
        [Size(100)]
        public string SEPAMandatsReference
        {
            get { return fSEPAMandatsReference; }
            set { SetPropertyValue<string>(nameof(SEPAMandatsReference), ref fSEPAMandatsReference, value); }
        }

        private int fcourseUnitCredits;
        public int courseUnitCredits
        {
            get { return fcourseUnitCredits; }
            set { SetPropertyValue<int>(nameof(courseUnitCredits), ref fcourseUnitCredits, value); }
        }

        private bool fanmeldungGenerated;
        public bool anmeldungGenerated
        {
            get { return fanmeldungGenerated; }
            set { SetPropertyValue<bool>(nameof(anmeldungGenerated), ref fanmeldungGenerated, value); }
        }

        private bool fdocumentGenerated;
        public bool documentGenerated
        {
            get { return fdocumentGenerated; }
            set { SetPropertyValue<bool>(nameof(documentGenerated), ref fdocumentGenerated, value); }
        }

        private bool fpassFailTest;
        public bool passFailTest
        {
            get { return fpassFailTest; }
            set { SetPropertyValue<bool>(nameof(passFailTest), ref fpassFailTest, value); }
        }

        private int fKursGruppenBildung;
        public int KursGruppenBildung
        {
            get { return fKursGruppenBildung; }
            set { SetPropertyValue<int>(nameof(KursGruppenBildung), ref fKursGruppenBildung, value); }
        }

        private bool fQuitByCustomer;
        public bool QuitByCustomer
        {
            get { return fQuitByCustomer; }
            set { SetPropertyValue<bool>(nameof(QuitByCustomer), ref fQuitByCustomer, value); }
        }

        private string fContractQuitReason;
        [Size(SizeAttribute.Unlimited)]
        public string ContractQuitReason
        {
            get { return fContractQuitReason; }
            set { SetPropertyValue<string>(nameof(ContractQuitReason), ref fContractQuitReason, value); }
        }

        private DateTime fDateToCancelTheContract;
        public DateTime DateToCancelTheContract
        {
            get { return fDateToCancelTheContract; }
            set { SetPropertyValue<DateTime>(nameof(DateToCancelTheContract), ref fDateToCancelTheContract, value); }
        }

        private DateTime fdateQuitedOutOfConract;
        public DateTime dateQuitedOutOfConract
        {
            get { return fdateQuitedOutOfConract; }
            set { SetPropertyValue<DateTime>(nameof(dateQuitedOutOfConract), ref fdateQuitedOutOfConract, value); }
        }

        private string fExternalContractID;
        [Size(100)]
        public string ExternalContractID
        {
            get { return fExternalContractID; }
            set { SetPropertyValue<string>(nameof(ExternalContractID), ref fExternalContractID, value); }
        }

        private string fGutschriftstarifVerrechnungsIDs;
        [Size(SizeAttribute.Unlimited)]
        public string GutschriftstarifVerrechnungsIDs
        {
            get { return fGutschriftstarifVerrechnungsIDs; }
            set { SetPropertyValue<string>(nameof(GutschriftstarifVerrechnungsIDs), ref fGutschriftstarifVerrechnungsIDs, value); }
        }

        /// <summary>
        /// Delayed keeps this column out of the normal load; GetDelayedPropertyValue fetches it
        /// from the database on first read, and SetDelayedPropertyValue marks it for saving on
        /// commit.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] ContractHistory
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(ContractHistory)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(ContractHistory), value); }
        }

        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] ClassStorage
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(ClassStorage)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(ClassStorage), value); }
        }

        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] EWVInformation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(EWVInformation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(EWVInformation), value); }
        }

        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] ExtendedEWVTickets
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(ExtendedEWVTickets)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(ExtendedEWVTickets), value); }
        }

        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] PauseTimeStorage
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(PauseTimeStorage)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(PauseTimeStorage), value); }
        }

        /// <summary>
        /// GetCollection loads the associated payment dates on first access; adding or removing
        /// items sets the reference of the same association on the other side.
        /// </summary>
        [Association("gebuchteTarifeDesTeilnehmerCashTermine")]
        public XPCollection<tblCashTermine> gebuchteTarifeDesTeilnehmerCashTermine
        {
            get { return GetCollection<tblCashTermine>(nameof(gebuchteTarifeDesTeilnehmerCashTermine)); }
        }

        [Association("gebuchteTarifeDesTeilnehmerRechnung")]
        public XPCollection<tblRechnungsbetrag> gebuchteTarifeDesTeilnehmerRechnung
        {
            get { return GetCollection<tblRechnungsbetrag>(nameof(gebuchteTarifeDesTeilnehmerRechnung)); }
        }

        [Association("ReferenceOrderToTarif")]
        public XPCollection<tblOrders> ReferenceOrderToTarif
        {
            get { return GetCollection<tblOrders>(nameof(ReferenceOrderToTarif)); }
        }

        /// <summary>
        /// EvaluateAlias computes the expression on the loaded object; in criteria or sorting the
        /// same expression runs in the database. Yields null when RefIDToTarif is null.
        /// </summary>
        [PersistentAlias("[RefIDToTarif].[Description]")]
        public string Description
        {
            get
            {
                var value = EvaluateAlias(nameof(Description));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// Same expression as Description, so both properties always return the same text.
        /// </summary>
        [PersistentAlias("[RefIDToTarif].[Description]")]
        public string tarifDescription
        {
            get
            {
                var value = EvaluateAlias(nameof(tarifDescription));
                return value == null ? null : value.ToString();
            }
        }

        [PersistentAlias("[RefToTeilnehmer].[DisplayName]")]
        public string participantName
        {
            get
            {
                var value = EvaluateAlias(nameof(participantName));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// When RefToTeilnehmer is null the alias evaluates to null and the getter returns 0, so 0
        /// cannot be told apart from a missing participant.
        /// </summary>
        [PersistentAlias("[RefToTeilnehmer].[TNID]")]
        public int participantID
        {
            get
            {
                var value = EvaluateAlias(nameof(participantID));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// The alias reads a member of tblTeilnehmer by name; if that member were renamed the
        /// expression would no longer match.
        /// </summary>
        [PersistentAlias("[RefToTeilnehmer].[getKostenstelleContactDetails]")]
        public string participantKostenstelle
        {
            get
            {
                var value = EvaluateAlias(nameof(participantKostenstelle));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// Reads the orderer's TNID, not the participant's; 0 when Besteller is null.
        /// </summary>
        [PersistentAlias("[Besteller].[TNID]")]
        public int invoiceReceiverID
        {
            get
            {
                var value = EvaluateAlias(nameof(invoiceReceiverID));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        [PersistentAlias("[GuidIDFromCourse].[DisplayedKursName]")]
        public string DisplayedKursName
        {
            get
            {
                var value = EvaluateAlias(nameof(DisplayedKursName));
                return value == null ? null : value.ToString();
            }
        }

        [PersistentAlias("[GuidIDFromCourse].[Kursnummer]")]
        public string Kursnummer
        {
            get
            {
                var value = EvaluateAlias(nameof(Kursnummer));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// A two-step path: a null course entry or a null course-pool reference both make the
        /// result null.
        /// </summary>
        [PersistentAlias("[GuidIDFromCourse].[KursIDReftblKursPool].[KursBezeichung]")]
        public string KursBezeichung
        {
            get
            {
                var value = EvaluateAlias(nameof(KursBezeichung));
                return value == null ? null : value.ToString();
            }
        }


        /// <summary>
        /// Deserializes the blob it is given, normally the ContractHistory property; null or
        /// unreadable content yields a new empty list, so callers never receive null. Changes to
        /// the returned list are not stored until it is passed to setContractHistory.
        /// </summary>
        public ContracthistoryList getContractHistory(byte[] databaseField)
        {
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<ContracthistoryList>(databaseField) ?? new ContracthistoryList();
        }

        public void setContractHistory(ContracthistoryList val)
        {
            // Serializes the whole list anew and replaces the stored blob, so a caller must first
            // read the current list, change it and write it back, or earlier entries are lost.
            ContractHistory = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }

        public void setClassStorages(ClassStorage val)
        {
            // Replaces the ClassStorage blob with the serialized object; the change is saved when
            // the session commits.
            ClassStorage = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }

        /// <summary>
        /// Ticketdaten der Zutrittskontrolle (EWV) zu diesem Vertrag; null, wenn keine erzeugt wurden.
        /// </summary>
        public ewvInformation getEWVInformation
        {
            // Each read deserializes the blob again, so two reads return separate objects, and
            // changing one has no effect until it is passed to setEWVInformation. Unlike the list
            // getters there is no empty fallback.
            get { return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<ewvInformation>(EWVInformation); }
        }

        public void setEWVInformation(ewvInformation val)
        {
            // Writes the serialized object uncompressed, the same way as the other setters in this
            // class.
            EWVInformation = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }

        /// <summary>
        /// Same pattern as getContractHistory: reads the bytes passed in, normally
        /// ExtendedEWVTickets, and returns an empty list for null or unreadable data.
        /// </summary>
        public ExtendedEWVTicketList getExtendedEWVTickets(byte[] databaseField)
        {
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<ExtendedEWVTicketList>(databaseField) ?? new ExtendedEWVTicketList();
        }

        public PauseTimeList getPauseStorage(byte[] databaseField)
        {
            // Reads the bytes passed in, normally PauseTimeStorage, and returns an empty list for
            // null or unreadable data; no setter for this blob is shown, so writing goes through
            // the PauseTimeStorage property itself.
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<PauseTimeList>(databaseField) ?? new PauseTimeList();
        }

        public void setExtendedEWVTickets(ExtendedEWVTicketList val)
        {
            // Replaces the whole ticket list blob; read with getExtendedEWVTickets, modify, then
            // write back to keep existing tickets.
            ExtendedEWVTickets = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }
    }
}
