/*
 * Holds row models for course lists, billing checks and web sign-up confirmations, most of them
 * plain property bags filled elsewhere. kurslistenEintrag derives its display strings (location,
 * time span, weekday, status, label) from its own properties, and recalculateDates fills either a
 * seat comment or the next free date, the latter by querying the XPO default session.
 * sonderTermineAbrechnung and Abrechnungspruefung compute amounts on read: a gross value from a
 * net amount and tax rate, and hourly cost and levy read by description from a participant
 * record's price information. Dispose on kurslistenEintrag releases the image field it holds.
 */
using DevExpress.Xpo;
using MITETOR.classes;
using KursOrganizer.classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace K3Daten.Data
{
    public class kurslistenEintrag : IDisposable
    {
        /// <summary>
        /// Selects the branch in recalculateDates: false sets only nextDateComment from the stored
        /// counts, true queries the database and sets only nextFreeDate.
        /// </summary>
        private bool _NutzeTarifReferenz = false;
        public bool nutzeTarifReferenz
        {
            get { return _NutzeTarifReferenz; }
            set { _NutzeTarifReferenz = value; }
        }

        public string Raum { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime StartTime { get; set; }
        public string DisplayedKursName { get; set; }
        public string Kursnummer { get; set; }
        public decimal BruttoPreis { get; set; }
        public DateTime getRealLastDate { get; set; }
        public int TeilnehmerLimit { get; set; }
        public int TeilnehmerMin { get; set; }
        public bool TeilnehmerUnlimited { get; set; }
        public string Zielgruppen { get; set; }
        public string KursBezeichung { get; set; }
        public int KursFarbe { get; set; }
        public bool AnmeldungErforderlich { get; set; }
        public Guid GuidKursID { get; set; }
        public int AutoIDKursDates { get; set; }
        public int KursOrtID { get; set; }
        public int RaumFarbe { get; set; }

        public buchungsStatus Status { get; set; }

        public int IDKursPool { get; set; }
        public int getKursStunden { get; set; }
        public int TeilnehmerAnzahl { get; set; }
        public int Warteliste { get; set; }
        public string Standort { get; set; }
        public string StundenEinzelbeschreibung { get; set; }
        public string Standortname { get; set; }

        /// <summary>
        /// Joins Standortname and Raum with ", "; C# concatenation turns a null part into an empty
        /// string, so Standortname "Halle" with a null Raum gives "Halle, ".
        /// </summary>
        public string Location
        {
            get
            {
                return Standortname + ", " + Raum;
            }
        }

        public decimal Umsatz { get; set; }


        /// <summary>
        /// Built from StartWithTime and EndWithTime rather than StartTime and EndTime, in 24-hour
        /// format, so 09:30 and 11:00 give "09:30 - 11:00"; unset values (default DateTime) show as
        /// "00:00".
        /// </summary>
        public string Uhrzeiten
        {
            get
            {
                var start = StartWithTime.ToString("HH:mm");
                var ende = EndWithTime.ToString("HH:mm");

                return start + " - " + ende;
            }
        }

        public int MaxTeilnehmer { get; set; }
        public string Ort { get; set; }

        /// <summary>
        /// Returns the enum member's own name for the seven states tested below; any Status value
        /// other than these seven yields an empty string rather than its ToString text.
        /// </summary>
        public string StatusName
        {
            get
            {

                if (Status == buchungsStatus.begonnen) return buchungsStatus.begonnen.ToString();
                else if (Status == buchungsStatus.erledigt) return buchungsStatus.erledigt.ToString();
                else if (Status == buchungsStatus.geplant) return buchungsStatus.geplant.ToString();
                else if (Status == buchungsStatus.gestrichen) return buchungsStatus.gestrichen.ToString();
                else if (Status == buchungsStatus.Verschoben) return buchungsStatus.Verschoben.ToString();
                else if (Status == buchungsStatus.wirdStattfinden) return buchungsStatus.wirdStattfinden.ToString();
                else if (Status == buchungsStatus.ZurBuchungFreigegeben) return buchungsStatus.ZurBuchungFreigegeben.ToString();
                else return string.Empty;
            }

        }

        /// <summary>
        /// Computed on every read, e.g. Kursnummer "K-12" and KursBezeichung "Yoga" give "K-12 -
        /// Yoga"; a null part leaves just the separator text.
        /// </summary>
        public string ToDisplay
        {
            get
            {


                return Kursnummer + " - " + KursBezeichung;
            }
        }

        public int VeranstalterAdresse { get; set; }
        public string DisplayName { get; set; }
        public string Kursgruppe { get; set; }
        public string Datum { get; set; }

        /// <summary>
        /// Recomputed on every read from StartTime, not StartWithTime, so it follows whichever of
        /// the two the caller has filled.
        /// </summary>
        public string Wochentag
        {
            get
            {
                return WeekDayHelpers.DayOfWeekGerman(StartTime);
            }
        }

        public int TNID { get; set; }
        public string DisplayedName { get; set; }
        public bool hatPsychologischenPreis { get; set; }
        public decimal Sonderpreis { get; set; }
        public decimal AnzeigePreis { get; set; }
        public bool useExtrakostenTabelleBeiBuchung { get; set; }
        public bool isPublished { get; set; }
        public string hasWebBemerkung { get; set; }
        public int KursOrtDetailsID { get; set; }
        public int Interessenten { get; set; }
        public DateTime StartWithTime { get; set; }
        public DateTime EndWithTime { get; set; }
        public int TeilnehmerAnzahlAbHeute { get; set; }
        public bool isNotBookable { get; set; }

        public tblKursTimelineMainEntry Datensatz { get; set; }
        public int AutoIDNeuesStartDatum { get; set; }

        public bool isGroupable { get; set; } = false;

        public DateTime nextFreeDate { get; set; }
        public string nextDateComment { get; set; }

        /// <summary>
        /// Must be called after the count and limit properties and GuidKursID are set, because both
        /// branches read them; the other output field keeps whatever value it had before.
        /// </summary>
        public void recalculateDates()
        {

            // Only course dates in one of these three states count as bookable when searching for
            // the next free date.
            var status = new List<buchungsStatus>();
            status.Add(buchungsStatus.begonnen);
            status.Add(buchungsStatus.wirdStattfinden);
            status.Add(buchungsStatus.ZurBuchungFreigegeben);

            // Both bounds are midnight of the local date, so the window runs from 00:00 fourteen
            // days ahead to 00:00 forty-five days ahead; a date at 10:00 on day 45 falls outside
            // it.
            var startToSearch = DateTime.Today.AddDays(14);
            var endToSearch = DateTime.Today.AddDays(45);
            
            if (!nutzeTarifReferenz)
            {
                // The comparison is strict, so a full course (e.g. 10 of 10 seats) gets the
                // waiting-list text and only 10 of 11 reports free seats.
                if (MaxTeilnehmer > TeilnehmerAnzahl) nextDateComment = "Plätze vorhanden";
                else nextDateComment = "auf die Warteliste setzen";

            }
            else
            {
                // Runs against XpoDefault.Session, so it shares that session's state with any
                // other code using it; XPO translates the LINQ expression below into a database
                // query.
                var termine = new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);

                // A date qualifies when its participants flagged Teilnehmer number fewer than
                // MaxTeilnehmer, its status is in the list above and it belongs to this course's
                // GuidKursID; the earliest such StartTime is taken.
                var terminGelesen = termine.Where(c => c.StartTime >= startToSearch &&
                  c.StartTime <= endToSearch &&
                  status.Contains(c.Status) &&
                  c.GuidKursID.GuidKursID == GuidKursID &&
                  c.TeilnehmerDesKurses.Where(x => x.Teilnehmer == true).Count() < MaxTeilnehmer)
                  .Min(x => x.StartTime);

                // A result not later than DateTime.MinValue is stored as DateTime.MaxValue, so a
                // course with no free date sorts after all others when ordered by nextFreeDate.
                if (terminGelesen > DateTime.MinValue) nextFreeDate = terminGelesen;
                else nextFreeDate = DateTime.MaxValue;
            }
        }

        private object _KursRaumIcon = new object();

        private Image _KursIcon;

        /// <summary>
        /// Disposes the image only when one is held and nulls both fields, so a second call finds
        /// them null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_KursIcon != null)
            {
                _KursIcon.Dispose();
                _KursIcon = null;
            }

            if (_KursRaumIcon != null)
            {
                _KursRaumIcon = null;
            }
        }
    }

    public class lessDatesParticipant
    {
        public int count { get; set; }
        public string guid { get; set; }
        public int TNID { get; set; }
        public int vnr { get; set; }

    }

    public class sonderTermineAbrechnung
    {
        public decimal umsatzsteuer
        {
            get { return _Umsatzsteuer; }
            set { _Umsatzsteuer = value; }
        }

        public int AutoIDNMTeilnehmerKurse
        {
            get { return _AutoIDNMTeilnehmerKurse; }
            set { _AutoIDNMTeilnehmerKurse = value; }
        }

        /// <summary>
        /// Not cached in _Data: each read looks the record up by _AutoIDNMTeilnehmerKurse in the
        /// XPO default session, and passing false lets XPO return an already loaded object instead
        /// of always reloading from the database.
        /// </summary>
        public tblNMKurseTeilnehmer Data
        {
            get
            {
                var xpoSession = DevExpress.Xpo.XpoDefault.Session;
                return xpoSession.GetObjectByKey<tblNMKurseTeilnehmer>(_AutoIDNMTeilnehmerKurse, false);
            }
        }

        public decimal Abrechnungsbetrag
        {
            get { return _Abrechnungsbetrag; }
            set { _Abrechnungsbetrag = value; }
        }

        public decimal AbrechnungsbetragProvision
        {
            get { return _AbrechnungsbetragProvision; }
            set { _AbrechnungsbetragProvision = value; }
        }

        public int cashTerminGebietsleiterAbrechnung
        {
            get { return _CashTerminGebietsleiterAbrechnung; }
            set { _CashTerminGebietsleiterAbrechnung = value; }
        }

        /// <summary>
        /// With a tax rate of exactly 0 the billing amount is returned unchanged; otherwise the
        /// conversion is delegated to BruttoNetto together with the global properties instance.
        /// </summary>
        public decimal BruttoBetrag
        {
            get
            {
                if (umsatzsteuer == 0M)
                    return Abrechnungsbetrag;
                else
                    return BruttoNetto.getCalculatedBruttoValue(Abrechnungsbetrag, umsatzsteuer, publicProperties.Instance().PropertiesClass);
            }
        }

        [NonSerialized]
        private tblNMKurseTeilnehmer _Data;
        private decimal _BruttoBetrag;
        private decimal _Umsatzsteuer;
        private int _CashTerminGebietsleiterAbrechnung;
        private decimal _AbrechnungsbetragProvision;
        private decimal _Abrechnungsbetrag;
        private int _AutoIDNMTeilnehmerKurse;

        public void Dispose()
        {

        }
    }


    public class tarifeNichtMehrGenutzt
    {
        public decimal AbweichenderProzentWert { get; set; }

        public decimal AbweichenderRabattbetrag { get; set; }
        public DateTime contractAndSepaConfirmedDate { get; set; }
        public string SEPAMAndatsreferenz { get; set; }
        public bool ewvTicketPrinted { get; set; }


        public DateTime createDate { get; set; }
        public string Creator { get; set; }
        public int BestellerTNID { get; set; }
        public int TNID { get; set; }
        public string DisplayedKursName { get; set; }
        public bool Selected { get; set; }
        public bool isPersonalabrechnung { get; set; }
        public bool PaymentForSingleEvents { get; set; }
        public int CountDatesLeft { get; set; }
        public string GuidIDFromCourse { get; set; }
        private bool _ReducedPrice = false;

        public tblTarifeTeilnehmer Datensatz { get; set; }


        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        public bool Expired { get; set; }


        public string Buchungsvermerk { get; set; }

        public DateTime dateQuitedOutOfConract { get; set; }

        public string Anmeldeart { get; set; }

        public bool QuitByCustomer { get; set; }

        public string Description { get; set; }

        public string ContractQuitReason { get; set; }

        public DateTime DateToCancelTheContract { get; set; }

        public bool RabattCard { get; set; }

        public int AutoIDNMTeilnehmerTarife { get; set; }

        public bool isMifareWired { get; set; }

        public string getGebuchteKursExtras { get; set; }
        public string getGebuchteTarifExtras { get; set; }

        public string KursBezeichung { get; set; }

        public string Kursgruppe { get; set; }

        public int anzahlEintritt { get; set; }

        public string paymentMethod { get; set; }
        public bool hasConfirmedContract { get; set; }
        public string invoiceReceiver { get; set; }
        public bool isFinalAccounted { get; set; }
        public string DisplayName { get; set; }
        public bool isRabattcard { get; set; }
        public bool verguenstigterPreis { get; set; }
    }

    /// <summary>
    /// Extends the web sign-up with contract data: the contract text and date, participant IDs and
    /// the contract record itself.
    /// </summary>
    public class webanmeldungBestaetigung : webanmeldung
    {
        private tblVertragsabschluss _DatensatzVertrag;
        private int _TeilnehmerIDParent;
        private int _TeilnehmerID;
        private DateTime _Vertragsdatum;
        private string _Vertragsstring;


        public string vertragsstring
        {
            get { return _Vertragsstring; }
            set { _Vertragsstring = value; }
        }



        public DateTime vertragsdatum
        {
            get { return _Vertragsdatum; }
            set { _Vertragsdatum = value; }
        }



        public int TeilnehmerID
        {
            get { return _TeilnehmerID; }
            set { _TeilnehmerID = value; }
        }




        public int TeilnehmerIDParent
        {
            get { return _TeilnehmerIDParent; }
            set { _TeilnehmerIDParent = value; }
        }

        public tblVertragsabschluss DatensatzVertrag
        {
            get { return _DatensatzVertrag; }
            set { _DatensatzVertrag = value; }
        }
    }

    class PruefungKursleiterAbrechnung
    {
    }

    /// <summary>
    /// Row for checking a participant's billing state; the amount properties read the price
    /// information of Datensatz, so Datensatz must be set before they are read or a
    /// NullReferenceException follows.
    /// </summary>
    public class Abrechnungspruefung : IDisposable
    {
        private bool _IsCourseleaderPaymentProcessed;
        public bool isCourseleaderPaymentProcessed
        {
            get { return _IsCourseleaderPaymentProcessed; }
            set { _IsCourseleaderPaymentProcessed = value; }
        }


        private bool _NoInvoiceCreated = false;
        public bool noInvoiceCreated
        {
            get { return _NoInvoiceCreated; }
            set { _NoInvoiceCreated = value; }
        }

        private bool _PayedByCustomer;
        public bool payedByCustomer
        {
            get
            {
                return _PayedByCustomer;
            }
            set { _PayedByCustomer = value; }
        }

        private bool _ConfirmedByCustomer;
        public bool confirmedByCustomer
        {
            get
            {
                return _ConfirmedByCustomer;
            }
            set { _ConfirmedByCustomer = value; }
        }

        private tblNMKurseTeilnehmer _TrainerDatensatz;
        public tblNMKurseTeilnehmer TrainerDatensatz
        {
            get { return _TrainerDatensatz; }
            set { _TrainerDatensatz = value; }
        }

        private tblNMKurseTeilnehmer _Datensatz;
        public tblNMKurseTeilnehmer Datensatz
        {
            get { return _Datensatz; }
            set { _Datensatz = value; }
        }


        private bool _InEinerAbrechnungEnthalten;
        public bool inEinerAbrechnungEnthalten
        {
            get { return _InEinerAbrechnungEnthalten; }
            set { _InEinerAbrechnungEnthalten = value; }
        }

        private bool _IsAbrechnungsdate;
        public bool isAbrechnungsdate { get { return _IsAbrechnungsdate; } set { _IsAbrechnungsdate = value; } }

        /// <summary>
        /// Returns the net price of the first price entry whose description contains "Basis"
        /// (case-sensitive substring, so "Basispreis" matches too), or 0 when there is no price
        /// information or no such entry.
        /// </summary>
        public decimal KostenDerStunde
        {
            get
            {

                var preisInfo = Datensatz.getPriceInformation(Datensatz.PriceInformation);

                if (preisInfo == null) return 0M;

                foreach (basePriceCourseUnit stundenElement in preisInfo.Data)
                {
                    if (stundenElement.BasePriceDescription.Contains("Basis"))
                    {
                        return stundenElement.basePriceNetto;
                    }
                }

                return 0M;
            }
        }
        /// <summary>
        /// Same lookup as KostenDerStunde but for the first entry whose description contains
        /// "Umlage"; 0 when there is no price information or no match.
        /// </summary>
        public decimal UmlageGebuehren
        {
            get
            {

                var preisInfo = Datensatz.getPriceInformation(Datensatz.PriceInformation);

                if (preisInfo == null) return 0M;

                foreach (basePriceCourseUnit stundenElement in preisInfo.Data)
                {
                    if (stundenElement.BasePriceDescription.Contains("Umlage"))
                    {
                        return stundenElement.basePriceNetto;
                    }
                }

                return 0M;
            }
        }

        private decimal _AnteilTrainerProzent;
        public decimal AnteilTrainerProzent
        {
            get { return _AnteilTrainerProzent; }
            set { _AnteilTrainerProzent = value; }
        }
        /// <summary>
        /// Anteil Kurseinheit mal Prozentverteilung für Trainer
        /// </summary>
        public decimal AnteilTrainerAuszahlung
        {
            // The percentage is used directly as a factor, so with a base price of 40 a value of
            // 0.3 gives 12, while a value of 30 gives 1200.
            get
            {
                return KostenDerStunde * AnteilTrainerProzent;
            }

        }

        private decimal _AnteilTrainerAuszahlung;

        private decimal _UmlageGebuehren;

        private string _DisplayName;
        private string _DisplayedKursName;
        private string _Kursnummer;
        private bool _Anwesend;
        private string _AbwesenheitsGrund;
        private string _BookingDate;
        private string _DisplayNameRaum;
        private DateTime _StartTime;
        private DateTime _AbgerechnetAm;
        private string _AbrechnungsIDRechnung;

        public string DisplayName { get => _DisplayName; set => _DisplayName = value; }
        public string DisplayedKursName { get => _DisplayedKursName; set => _DisplayedKursName = value; }
        public string Kursnummer { get => _Kursnummer; set => _Kursnummer = value; }
        public bool Anwesend { get => _Anwesend; set => _Anwesend = value; }
        public string AbwesenheitsGrund { get => _AbwesenheitsGrund; set => _AbwesenheitsGrund = value; }
        public string BookingDate { get => _BookingDate; set => _BookingDate = value; }
        public string DisplayNameRaum { get => _DisplayNameRaum; set => _DisplayNameRaum = value; }
        public DateTime StartTime { get => _StartTime; set => _StartTime = value; }
        public DateTime abgerechnetAm { get => _AbgerechnetAm; set => _AbgerechnetAm = value; }
        public string AbrechnungsIDRechnung { get => _AbrechnungsIDRechnung; set => _AbrechnungsIDRechnung = value; }

        public void Dispose()
        {

        }

        private decimal _KostenDesKurses;
    }

    public class webanmeldungDescendant : webanmeldung
    {
    }

}
