/*
 * Carries one cash entry, an invoice or a credit note, with its amounts, tax split, payment, SEPA,
 * ESR, bookkeeping and address data, most of it filled in by callers. A few read-only properties
 * derive values from that stored state on every read. IsGutschrift flips the sign of the weighted
 * totals and of CashBetragFormatiert, and it picks the credit-note number series in DokNummer;
 * entwertet adds the Storno prefix there. Jahreszahl caches the year of Ausfuerungstermin on first
 * read, and teilzahlungsstring reads the Datensatz record before falling back to bezahltAm.
 */
using System;

namespace K3Daten.Data
{
    /// <summary>
    /// wird hauptsächlich in der Cashflow Übersicht genutzt
    /// </summary>
    public class cashTermineWrapper
    {
        /// <summary>
        /// Stores the VAT amount as assigned; nothing here recalculates it from the netto or UST
        /// fields.
        /// </summary>
        decimal vATOriginal;
        public decimal VATOriginal
        {
            get => vATOriginal; set => vATOriginal = value;
        }

        /// <summary>
        /// Backing field for its matching contact detail property near the end of the class; the
        /// same holds for the other ContactDetailFromConfig fields, and no other member here
        /// touches them.
        /// </summary>
        string participantSecondContactDetailFromConfig;

        string participantFirstContactDetailFromConfig;


        string bestellerSecondContactDetailFromConfig;


        string bestellerFirstContactDetailFromConfig;

        /// <summary>
        /// Reads and writes companyGroupTNID, which is declared further down.
        /// </summary>
        public int CompanyGroupTNID
        {
            get => companyGroupTNID; set => companyGroupTNID = value;
        }

        public string CompanyGroupName
        {
            get => companyGroupName; set => companyGroupName = value;
        }
      
        string persoenlicheKostenstelle;

        public string PersoenlicheKostenstelle
        {
            get => persoenlicheKostenstelle; set => persoenlicheKostenstelle = value;
        }

        /// <summary>
        /// The case is swapped here: the private field is HasExtraCosts and the public property is
        /// hasExtraCosts.
        /// </summary>
        bool HasExtraCosts;

        public bool hasExtraCosts
        {
            get => HasExtraCosts; set => HasExtraCosts = value;
        }
        string extraKostenTabelle;

        /// <summary>
        /// Stored independently of hasExtraCosts; setting one does not set the other.
        /// </summary>
        public string ExtraKostenTabelle
        {
            get => extraKostenTabelle; set => extraKostenTabelle = value;
        }

        string noteForInvoice;

        public string NoteForInvoice
        {
            get => noteForInvoice; set => noteForInvoice = value;
        }

        string priceCategory;

        public string PriceCategory
        {
            get => priceCategory; set => priceCategory = value;
        }

        string companyGroupName;

        int companyGroupTNID;

        string voucherCodes;

        public string VoucherCodes
        {
            get => voucherCodes; set => voucherCodes = value;
        }

        decimal totalNetto;

        public decimal TotalNetto
        {
            get => totalNetto; set => totalNetto = value;
        }

        /// <summary>
        /// Signed net total for summing. A credit note with TotalNetto 80 yields -80 and an invoice
        /// yields 80, so adding the values of mixed entries nets credits against invoices while
        /// TotalNetto itself stays as assigned.
        /// </summary>
        public decimal WeightedTotalNetto
        {
            get
            {
                if (IsGutschrift)
                    return TotalNetto * -1;
                else
                    return TotalNetto;
            }
        }

        /// <summary>
        /// CleanedTotalNetto and CleanedTotalBrutto are plain values with no link to TotalNetto,
        /// TotalBrutto or IsGutschrift; they change only when assigned.
        /// </summary>
        public decimal CleanedTotalNetto
        {
            get; set;
        }

        public decimal CleanedTotalBrutto
        {
            get; set;
        }

        decimal totalBrutto;

        public decimal TotalBrutto
        {
            get => totalBrutto; set => totalBrutto = value;
        }

        /// <summary>
        /// Same sign rule as WeightedTotalNetto, applied to TotalBrutto.
        /// </summary>
        public decimal WeightedTotalBrutto
        {
            get
            {
                if (IsGutschrift)
                    return TotalBrutto * -1;
                else
                    return TotalBrutto;
            }
        }

        bool _hasZugferdData;

        public bool hasZugferdData
        {
            get => _hasZugferdData; set => _hasZugferdData = value;
        }

        public int BuchhaltungsstapelNummer
        {
            get
            {
                return buchhaltungsstapelNummer;
            }

            set
            {
                buchhaltungsstapelNummer = value;
            }
        }

        public DateTime BuchhaltungsstapelDatum
        {
            get
            {
                return buchhaltungsstapelDatum;
            }

            set
            {
                buchhaltungsstapelDatum = value;
            }
        }

        string gutschriftsnummernBeiRechnungen;

        public string GutschriftsnummernBeiRechnungen
        {
            get => gutschriftsnummernBeiRechnungen; set => gutschriftsnummernBeiRechnungen = value;
        }

        DateTime buchhaltungsstapelDatum;

        int buchhaltungsstapelNummer;

        /// <summary>
        /// die dokumentennummern sind hier sicher zu speichern und müssen vor dem überschreiben 
        /// gesichert werden. Zwei Nummern. BUCHHALTUNGSSTAPELNUMMER -- BUCHHALTUNGSSTAPELTYP
        /// blank. Es ist vom aktiven Buchhaltungstyp abhängig
        /// </summary>
        string debitorenNummer1;

        public string DebitorenNummer1
        {
            get
            {
                return debitorenNummer1;
            }

            set
            {
                debitorenNummer1 = value;
            }
        }

        public string EndToEndReference
        {
            get; set;
        }

        string _internalNote;

        public string internalNote
        {
            get
            {
                return _internalNote;
            }

            set
            {
                _internalNote = value;
            }
        }

        public string GutschriftsTarifIDs
        {
            get; set;
        }

        public string GutschriftstarifVerrechnungsIDs
        {
            get; set;
        }

        /// <summary>
        /// lastReceiptCreationDate, receiptDocID and isReceiptCreated are separate values; setting
        /// one does not update the others.
        /// </summary>
        DateTime _LastReceiptCreationDate;

        public DateTime lastReceiptCreationDate
        {
            get
            {
                return _LastReceiptCreationDate;
            }

            set
            {
                _LastReceiptCreationDate = value;
            }
        }

        int _ReceiptDocID;

        public int receiptDocID
        {
            get
            {
                return _ReceiptDocID;
            }

            set
            {
                _ReceiptDocID = value;
            }
        }

        bool _IsReceiptCreated;

        public bool isReceiptCreated
        {
            get
            {
                return _IsReceiptCreated;
            }

            set
            {
                _IsReceiptCreated = value;
            }
        }
        public bool paymentManuallyDocumented
        {
            get; set;
        }

        public string Kostenstelle
        {
            get; set;
        }

        public bool inBuchhaltungUebertragenKasse
        {
            get; set;
        }

        bool _IncludedInSepaFile;
        public bool includedInSepaFile
        {
            get
            {
                return _IncludedInSepaFile;
            }

            set
            {
                _IncludedInSepaFile = value;
            }
        }

        public string SEPAMandatsreferenz
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so an entry can have no mandate date, while the other DateTime properties here
        /// fall back to DateTime.MinValue instead.
        /// </summary>
        public DateTime? SEPAMandatsdatum
        {
            get; set;
        }

        int _Jahreszahl;
        /// <summary>
        /// Lazily filled. While the field is 0, a read copies Ausfuerungstermin.Year and keeps it,
        /// so later changes to Ausfuerungstermin no longer affect the result. Assigning 0 brings
        /// the fallback back on the next read. If Ausfuerungstermin was never set, its default year
        /// 1 is what gets cached.
        /// </summary>
        public int Jahreszahl
        {
            get
            {

                if (_Jahreszahl == 0)
                    _Jahreszahl = Ausfuerungstermin.Year;


                return _Jahreszahl;
            }

            set
            {
                _Jahreszahl = value;
            }
        }

        string buchungsvermerkTarif;
        public string BuchungsvermerkTarif
        {
            get
            {
                return buchungsvermerkTarif;
            }

            set
            {
                buchungsvermerkTarif = value;
            }
        }

        /// <summary>
        /// hole den exakten Termin an dem das Geld bezahlt wurde
        /// wichtig für SEPA Abzug ansonsten kannst du es vergleichen
        /// </summary>
        public string teilzahlungsstring
        {
            // Builds a payment history text. Datensatz must be assigned, since its payment status
            // is read first and is dereferenced directly.
            get
            {
                // Turns the record's stored paymentAmountStatus into a list of part payments; each
                // item supplies payedAmount and dateOfPayment.
                var tciw = Datensatz.getPaymentAmountStatusList(Datensatz.paymentAmountStatus);
                string rueckgabe = string.Empty;

                // With part payments listed, each one adds a segment of amount, "am:" and date
                // followed by " | ", so two payments give two segments and the text ends in " | ".
                // Without them, an entry marked processed gets one segment built from
                // CashBetragFormatiert and bezahltAm. Any other entry gets an empty string.
                if (tciw.Data.Count > 0)
                {
                    foreach (var item in tciw.Data)
                    {
                        rueckgabe += string.Format("{0} am: {1} | ", streamHelper.getCurVal(item.payedAmount), item.dateOfPayment.ToShortDateString());
                    }
                }
                else
                {
                    if (isProcessedCashTermine)
                    {
                        // CashBetragFormatiert carries the credit-note sign, so a credit note
                        // shows a negative amount here.
                        rueckgabe = string.Format("{0} am: {1}", streamHelper.getCurVal(CashBetragFormatiert), bezahltAm.ToShortDateString());
                    }
                }
                return rueckgabe;
            }
        }

        public string NatuerlicherRabattText
        {
            get; set;
        }

        public decimal NatuerlicherRabattBetrag
        {
            get; set;
        }

        public DateTime calculatedPaymentIncomeDate
        {
            get
            {
                // Computed on each read, so a change to Ausfuerungstermin or to the global day
                // setting shows up at once. A setting of 14 gives a date 14 days after the
                // execution date.
                return Ausfuerungstermin.AddDays(globaleWerte.Instance().ZahlungseingangInTagenErwartetNachAusfuehrungstermin);
            }
        }

        /// <summary>
        /// Plain flag. teilzahlungsstring does not read it and checks the record's list itself.
        /// </summary>
        public bool hasPaymentAmountItems
        {
            get; set;
        }
        /// <summary>
        /// Independent of the list built in teilzahlungsstring; nothing here sums part payments
        /// into it.
        /// </summary>
        public decimal payedAmount
        {
            get; set;
        }
        /// <summary>
        /// Drops the time part, so entries created at different times on the same day compare
        /// equal.
        /// </summary>
        public DateTime dateCreateCashTermineDateOnly
        {
            get
            {
                return dateCreateCashTermine.Date;
            }
        }

        public DateTime dateCreateCashTermine
        {
            get; set;
        }
        /// <summary>
        /// Zweck ist die Summierung der auszugebenden Beträge
        /// </summary>
        DocumentElementExtraKosten extrakostenClass;
        public DocumentElementExtraKosten ExtrakostenClass
        {
            get
            {
                return extrakostenClass;
            }

            set
            {
                extrakostenClass = value;
            }
        }

        DocumentElementUST umsatzsteuerClass;
        public DocumentElementUST UmsatzsteuerClass
        {
            get
            {
                return umsatzsteuerClass;
            }

            set
            {
                umsatzsteuerClass = value;
            }
        }

        public string CreatorCashTermin
        {
            get; set;
        }

        /// <summary>
        /// Document number built on each read from two flags. Credit notes use GroupForGutschrift
        /// with prefix GU, invoices use GroupForSummaryInt with AR, and entwertet puts Storno in
        /// front. A cancelled credit note in group 12 reads StornoGU12, and a live invoice in group
        /// 7 reads AR7. An unset group of 0 still yields a number such as AR0.
        /// </summary>
        public string DokNummer
        {
            get
            {
                if (IsGutschrift)
                {
                    if (entwertet)
                        return "StornoGU" + GroupForGutschrift;
                    else
                        return "GU" + GroupForGutschrift;

                }
                else
                {
                    if (entwertet)
                        return "StornoAR" + GroupForSummaryInt;
                    else
                        return "AR" + GroupForSummaryInt;
                }

            }
        }

        /// <summary>
        /// Whatever entwertet holds, the result is CashBetrag negated for a credit note and
        /// unchanged otherwise: an invoice of 50 gives 50, a credit note of 50 gives -50.
        /// </summary>
        public decimal CashBetragStornosOhneAuszahlung
        {
            get
            {
                // wenn nichts entwertet wurde sind stornos zwangsweise negativ
                if (!entwertet)
                {
                    if (IsGutschrift)
                        return CashBetrag * -1;
                    else
                        return CashBetrag;
                }
                else  // entwertete Posten müssen auch wieder ausgeglichen werden
                {
                    if (IsGutschrift)
                        return CashBetrag * -1;
                    else
                        return CashBetrag;
                }
            }
        }

        /// <summary>
        /// Signed display amount using the same flip as the weighted totals; teilzahlungsstring
        /// relies on it to show credit notes as negative.
        /// </summary>
        public decimal CashBetragFormatiert
        {
            get
            {
                if (IsGutschrift)
                {
                    return CashBetrag * Convert.ToDecimal(-1);
                }
                else
                {
                    return CashBetrag;
                }
            }
        }

        public decimal PercentualTotalAmountValue
        {
            get
            {
                return percentualTotalAmountValue;
            }

            set
            {
                percentualTotalAmountValue = value;
            }
        }

        /// <summary>
        /// Amount left after taking PercentualTotalAmountValue percent off the raw, unsigned
        /// CashBetrag: 200 at 15 gives 200 - 30 = 170. A value of 0 returns CashBetrag in full, 100
        /// returns 0, and values above 100 go negative.
        /// </summary>
        public decimal TotalAmountCalcualtedWithPercentualValue
        {
            get
            {
                return CashBetrag - (CashBetrag * (PercentualTotalAmountValue / 100));
            }
        }

        /// <summary>
        /// The part removed by the percentage, found as CashBetrag minus the property above. With
        /// 200 at 15 this is 30, so in that example the two add back to 200.
        /// </summary>
        public decimal TotalAmountOfRestValue
        {
            get
            {
                return CashBetrag - TotalAmountCalcualtedWithPercentualValue;
            }
        }

        public bool isProcessedJournal
        {
            get; set;
        }

        public int reportNummer
        {
            get; set;
        }

        public tblCashTermine.sepaStateAbbuchung SEPAStateAbbuchungAbfolge
        {
            get; set;
        }

        public tblCashTermine.sepaCore usedSepaCoreVerfahren
        {
            get; set;
        }

        public bool isSEPAProcessed
        {
            get; set;
        }

        public DateTime calculatedPaymentDay
        {
            get; set;
        }

        public string SEPAUsedCompanyIBAN
        {
            get; set;
        }

        public bool imMahnverfahren
        {
            get; set;
        }

        public int UrsprungsIDMahnung
        {
            get; set;
        }

        public int UrsprungsIDRechnung
        {
            get; set;
        }

        public string BIC
        {
            get; set;
        }

        public string IBAN
        {
            get; set;
        }

        public string GuidIDKurs
        {
            get; set;
        }

        public string ProcessIDCashTermine
        {
            get; set;
        }

        /// <summary>
        /// Read by teilzahlungsstring, which dereferences it and calls its payment status list.
        /// </summary>
        public tblCashTermine Datensatz
        {
            get; set;
        }

        /// <summary>
        /// Returns the short ESR line with every space removed. A null or empty line gives an empty
        /// string, so this never returns null.
        /// </summary>
        public string esrKursOhneLeerzeichen
        {
            get
            {
                if (string.IsNullOrEmpty(ESRCodierZeileKurz))
                    return string.Empty;
                else
                {
                    return ESRCodierZeileKurz.Replace(" ", "");
                }
            }
        }

        public string DisplayNameBesteller
        {
            get; set;
        }

        public string DisplayNameVeranstalter
        {
            get; set;
        }

        public string DislplayNameKunde
        {
            get;set;
        }

        public string gebuchtTarifExtras
        {
            get; set;
        }

        public string getGebuchteKursExtras
        {
            get; set;
        }

        public int AutoIDCashTermin
        {
            get; set;
        }

        public string Vorname
        {
            get;set;
        }

        public string Nachname
        {
            get;set;
        }

        public string ZusatzID
        {
            get; set;
        }

        /// <summary>
        /// Feeds Jahreszahl until that caches a year, and calculatedPaymentIncomeDate on every
        /// read.
        /// </summary>
        public DateTime Ausfuerungstermin
        {
            get; set;
        }

        public bool isProcessedCashTermine
        {
            get; set;
        }

        public bool Barzahlung
        {
            get; set;
        }

        /// <summary>
        /// Raw amount as assigned. The signed views, the percentage split and the fallback text in
        /// teilzahlungsstring all derive from it.
        /// </summary>
        public decimal CashBetrag
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }

        public string DisplayedKursName
        {
            get; set;
        }

        public languageChoise.languages language
        {
            get; set;
        }

        public string Kursnummer
        {
            get; set;
        }

        public int TNID
        {
            get; set;
        }

        public int AutoIDMitgliedschaft
        {
            get; set;
        }

        public int AutoIDKursDates
        {
            get; set;
        }

        public decimal OriginalNetto
        {
            get; set;
        }

        /// <summary>
        /// teilzahlungsstring uses this only when no part payments are listed and the entry is
        /// marked processed.
        /// </summary>
        public DateTime bezahltAm
        {
            get;set;
        }

        public int Mahnstufe
        {
            get;set;
        }

        public bool processedSpecialESR
        {
            get; set;
        }

        public string ESRCodierZeileLang
        {
            get;set;
        }

        public string ESRCodierZeileKurz
        {
            get;set;
        }

        public decimal UmsatzsteuerWertWaehrung
        {
            get; set;
        }

        public string AnzeigeString
        {
            get; set;
        }

        public int AnzahlZahlungen
        {
            get; set;
        }

        public bool forDeletion
        {
            get; set;
        }

        public string KursBezeichung
        {
            get; set;
        }

        /// <summary>
        /// Switches DokNummer to the Storno series; the signed amounts do not depend on it.
        /// </summary>
        public bool entwertet
        {
            get; set;
        }

        public bool inBuchhaltungUebertragen
        {
            get; set;
        }

        public int VeranstalterAdresseTNID
        {
            get; set;
        }

        public string DisplayName
        {
            get; set;
        }

        public string Kursgruppe
        {
            get; set;
        }

        public string KursCategory
        {
            get;set;
        }

        public string TarifGruppe
        {
            get; set;
        }

        /// <summary>
        /// Number used by DokNummer for invoices; credit notes use GroupForGutschrift instead.
        /// </summary>
        public int GroupForSummaryInt
        {
            get; set;
        }

        public int BestellerTNID
        {
            get; set;
        }

        /// <summary>
        /// Drives the sign of WeightedTotalNetto, WeightedTotalBrutto, CashBetragFormatiert and
        /// CashBetragStornosOhneAuszahlung, and decides which group number DokNummer uses.
        /// </summary>
        public bool IsGutschrift
        {
            get; set;
        }

        public int GroupForGutschrift
        {
            get; set;
        }

        public string Konto
        {
            get; set;
        }

        public string KontoInhaber
        {
            get; set;
        }

        public string Blz
        {
            get; set;
        }

        public decimal Rabatt
        {
            get; set;
        }

        public string RabattText
        {
            get; set;
        }

        public DateTime docErstelltAm
        {
            get; set;
        }

        public int docID
        {
            get; set;
        }

        public string Anmeldeart
        {
            get; set;
        }

        public bool Expired
        {
            get; set;
        }

        public string KursRaumIDDisplayNameKomplett
        {
            get;set;
        }

        public string KursOrtIDStandort
        {
            get;set;
        }

        public string KursOrtIDStandortname
        {
            get;set;
        }



        public string Buchungsvermerk2
        {
            get; set;
        }

        public string Buchungsvermerk
        {
            get; set;
        }

        public string BuchungsvermerkLong
        {
            get; set;
        }

        public int AutoIDNMTeilnehmerTarife
        {
            get; set;
        }

        public string Zahungsmethode
        {
            get; set;
        }

        public int Hinweis
        {
            get; set;
        }

        public decimal MahngebührGesamt
        {
            get; set;
        }

        public bool RueckLAstschriftVerarbeiten
        {
            get; set;
        }

        /// <summary>
        /// The UST and Netto values per suffix are set independently; nothing here checks them
        /// against each other or against TotalNetto and TotalBrutto.
        /// </summary>
        public decimal UST0
        {
            get; set;
        }

        public decimal UST7
        {
            get; set;
        }

        public decimal UST8
        {
            get; set;
        }

        public decimal UST19
        {
            get; set;
        }

        public decimal Netto0
        {
            get; set;
        }

        public decimal Netto7
        {
            get; set;
        }

        public decimal Netto8
        {
            get; set;
        }

        public decimal Netto19
        {
            get; set;
        }

        public string KontonummerKontoabgleich
        {
            get; set;
        }

        public string CityParticipant
        {
            get; set;
        }

        public int postalCodeParticipant
        {
            get; set;
        }

        public string streetParticipant
        {
            get; set;
        }

        public string cityInvoiceReceiver
        {
            get; set;
        }

        public int postalCodeInvoiceReceiver
        {
            get; set;
        }

        public string streetInvoiceReceiver
        {
            get; set;
        }

        public double Langitude
        {
            get; set;
        }

        public double Latitude
        {
            get; set;
        }

        public string courseDetailGroup
        {
            get; set;
        }

        public string courseCategory
        {
            get; set;
        }

        public string PaymentMethodChoosenByUser
        {
            get
            {
                return paymentMethodChoosenByUser;
            }

            set
            {
                paymentMethodChoosenByUser = value;
            }
        }

        /// <summary>
        /// ContractStart and ContractEnd are not checked against each other; an end before the
        /// start is kept as given.
        /// </summary>
        public DateTime ContractStart
        {
            get
            {
                return contractStart;
            }

            set
            {
                contractStart = value;
            }
        }

        public DateTime ContractEnd
        {
            get
            {
                return contractEnd;
            }

            set
            {
                contractEnd = value;
            }
        }

        public string ApplicantName
        {
            get
            {
                return applicantName;
            }

            set
            {
                applicantName = value;
            }
        }

        public int ApplicantTNID
        {
            get
            {
                return applicantTNID;
            }

            set
            {
                applicantTNID = value;
            }
        }

        /// <summary>
        /// These contact detail properties forward to the private fields declared elsewhere in the
        /// class.
        /// </summary>
        public string BestellerFirstContactDetailFromConfig
        {
            get =>bestellerFirstContactDetailFromConfig; set => bestellerFirstContactDetailFromConfig = value;
        }

        public string BestellerSecondContactDetailFromConfig
        {
            get => bestellerSecondContactDetailFromConfig; set => bestellerSecondContactDetailFromConfig = value;
        }

        public string BestellerThirdContactDetailFromConfig
        {
            get => bestellerThirdContactDetailFromConfig; set => bestellerThirdContactDetailFromConfig = value;
        }

        public string ParticipantFirstContactDetailFromConfig
        {
            get => participantFirstContactDetailFromConfig; set => participantFirstContactDetailFromConfig = value;
        }

        public string ParticipantSecondContactDetailFromConfig
        {
            get => participantSecondContactDetailFromConfig; set => participantSecondContactDetailFromConfig = value;
        }

        public string ParticipantThirdContactDetailFromConfig
        {
            get => participantThirdContactDetailFromConfig; set => participantThirdContactDetailFromConfig = value;
        }

        /// <summary>
        /// Reads and writes participantFourthContactDetailFromConfig. The property
        /// ParticipantFourthContactDetailFromConfig below keeps its own separate value, so the two
        /// do not share data.
        /// </summary>
        public string ParticipantFourContactDetailFromConfig
        {
            get => participantFourthContactDetailFromConfig; set => participantFourthContactDetailFromConfig = value;
        }

        string bestellerThirdContactDetailFromConfig;


        string participantThirdContactDetailFromConfig;


        string participantFourthContactDetailFromConfig;

        /// <summary>
        /// Auto-property with its own storage; it does not read
        /// participantFourthContactDetailFromConfig.
        /// </summary>
        public string ParticipantFourthContactDetailFromConfig
        {
            get; set;
        }

        string paymentMethodChoosenByUser;
        DateTime contractStart;
        DateTime contractEnd;
        string applicantName;
        int applicantTNID;
        /// <summary>
        /// Storage for PercentualTotalAmountValue, which both percentage totals read on every
        /// access.
        /// </summary>
        decimal percentualTotalAmountValue;
        decimal totalAmountCalcualtedWithPercentualValue;
        decimal totalAmountOfRestValue;
    }
}
