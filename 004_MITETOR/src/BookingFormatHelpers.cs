/*
 * Reads booking XML into a process-wide static field and turns per-line booking records into
 * totals and VAT breakdowns. The loadFile overloads replace BookingFormatHelpers.LoadedBookingFile
 * on each call; the string overload lowercases booleans, logs unparsable input to the desktop and
 * then leaves the field null. SummaryOfBookeditemsFromXML keeps a list of
 * XMLBookingSummaryPricesAndVAt lines and recomputes every sum and per-rate grouping from it on
 * each property read, filtering by product kind. Each line derives its brutto, discount, netto and
 * VAT totals from unit values times CountOfBookings, the last two through a shared settings
 * object. The remaining classes are data holders and XmlSerializer mappings for approval and
 * registration records.
 */
using KursOrganizer;
using KursOrganizer.classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace MITETOR
{
    /// <summary>
    /// Holds the most recently deserialized bookings document in one static field shared by the
    /// whole process; each loadFile call overwrites it, so readers see only the result of the last
    /// load.
    /// </summary>
    public class BookingFormatHelpers
    {
        /// <summary>
        /// Null until a load succeeds, and set back to null whenever the string overload's first
        /// parse attempt fails.
        /// </summary>
        public static BookingFormatXML.bookings LoadedBookingFile;
        /// <summary>
        /// Deserializes the file at FilePath with XmlSerializer; an unreadable path or malformed
        /// XML throws out of this method, and LoadedBookingFile keeps its previous value because
        /// the assignment is never reached.
        /// </summary>
        public static void loadFile(string FilePath)
        {
            XmlSerializer ser = new XmlSerializer(typeof(BookingFormatXML.bookings));
            System.IO.StreamReader reader = new System.IO.StreamReader(FilePath);
          

            LoadedBookingFile = (BookingFormatXML.bookings)ser.Deserialize(reader);
            reader.Close();
        }

        /// <summary>
        /// Parses XML held in memory; the bool parameter only selects this overload and its value
        /// is never read. On a parse failure it logs the input and returns normally instead of
        /// throwing.
        /// </summary>
        public static void loadFile(string StringSource, bool useTextSource)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(BookingFormatXML.bookings));
                // XmlSerializer accepts only lowercase true/false (or 1/0) for boolean values, so
                // capitalised values are lowered before parsing; the replacement runs over the
                // whole string, element text included.
                StringSource = StringSource.Replace("True", "true");
                StringSource = StringSource.Replace("False", "false");
                System.IO.StringReader reader = new System.IO.StringReader(StringSource);


                LoadedBookingFile = (BookingFormatXML.bookings)ser.Deserialize(reader);

            }
            catch (Exception)
            {
                // Failure path: the already lowercased input is appended to a log file in the
                // current user's desktop folder, so repeated failures accumulate in one file.
                string otherFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);


                // Joins folder and file name with a hard-coded backslash separator rather than
                // Path.Combine.
                string NewPath = string.Format("{0}\\{1}", otherFolder, "logfileBookingServer.txt");

                // write the XML Date to the desktop
                System.IO.File.AppendAllText(NewPath, "XML DATEI KORRUPT:" + Environment.NewLine + StringSource.ToString());


                // now try to continue

                XmlSerializer ser = new XmlSerializer(typeof(BookingFormatXML.bookings));
                // The second attempt parses the same string again with a fresh serializer and a
                // fresh reader.
                System.IO.StringReader reader = new System.IO.StringReader(StringSource);

                
                // Any exception from the retry is swallowed here.
                try
                {
                    LoadedBookingFile = (BookingFormatXML.bookings)ser.Deserialize(reader);
                }
                catch (Exception)
                {
                }
                // Runs after the retry whatever its outcome, so after any first-attempt failure
                // LoadedBookingFile ends as null and callers must check for null.
                LoadedBookingFile = null;
            }


        }

    }


    /// <summary>
    /// Dient um Umsatzsteuerwerte gruppiert darzustellen.
    /// Auflistung der gesamten Veranstaltungs- und Produktpreise 
    /// aufgeschlüsselt nach Netto / Brutto
    /// </summary>
    public class SummaryOfBookeditemsFromXML : IDisposable
    {

        /// <summary>
        /// Backing list; created lazily by the getter, so PublicList never returns null, even after
        /// being assigned null.
        /// </summary>
        System.ComponentModel.BindingList<XMLBookingSummaryPricesAndVAt> _internalList = null;
        /// <summary>
        /// Single source for every total and VAT grouping below; each property re-enumerates it on
        /// every read, so results follow the list's current contents and nothing is cached.
        /// </summary>
        public System.ComponentModel.BindingList<XMLBookingSummaryPricesAndVAt> PublicList
        {
            get
            {
                if (_internalList == null)
                    _internalList = new System.ComponentModel.BindingList<XMLBookingSummaryPricesAndVAt>();

                return _internalList;

            }
            set
            {
                _internalList = value;
            }
        }

        /// <summary>
        /// Gibt Bruttowert aller Posten zurück
        /// </summary>
        public decimal GetBruttoTotal
        {
            get
            {
                
                // Sum over all kinds; an empty list yields 0. Example: lines with BruttoPreis 100
                // x 3 bookings and 50 x 1 booking give 300 + 50 = 350.
                return PublicList.Sum(x => x.TotalPriceWithVAT);
            }
        }

        /// <summary>
        /// Same sum restricted to lines whose KindOfProduct is Product; the Tarif and Course
        /// variants below differ only in the filter value.
        /// </summary>
        public decimal GetBruttoTotalProducts
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Product).Sum(x => x.TotalPriceWithVAT);

            }
        }

        public decimal GetBruttoTotalTarifs
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Tarif).Sum(x => x.TotalPriceWithVAT);

            }
        }

        public decimal GetBruttoTotalCourses
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Course).Sum(x => x.TotalPriceWithVAT);

            }
        }

        /// <summary>
        /// Netto sums go through each line's NettoPriceTotal, so they depend on the shared settings
        /// object read there on every access.
        /// </summary>
        public decimal GetNettoTotalProducts
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Product).Sum(x => x.NettoPriceTotal);

            }
        }

        public decimal GetNettoTotalTarifs
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Tarif).Sum(x => x.NettoPriceTotal);

            }
        }

        public decimal GetNettoTotalCourses
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Course).Sum(x => x.NettoPriceTotal);

            }
        }



        #region AdditionalValues
        /// <summary>
        /// Discount sums use TotalDiscount, i.e. Discount x CountOfBookings per line: a discount of
        /// 5 with 4 bookings adds 20.
        /// </summary>
        public decimal GetTotalDiscountProducts
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Product).Sum(x => x.TotalDiscount);

            }
        }

        public decimal GetTotalDiscountTarifs
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Tarif).Sum(x => x.TotalDiscount);

            }
        }

        public decimal GetTotalDiscountCourses
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Course).Sum(x => x.TotalDiscount);

            }
        }

        /// <summary>
        /// AdditionalPrice is summed as stored, without multiplying by CountOfBookings, unlike the
        /// brutto and discount totals.
        /// </summary>
        public decimal GetTotalAdditionalPriceProducts
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Product).Sum(x => x.AdditionalPrice);

            }
        }

        public decimal GetTotalAdditionalPriceTarifs
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Tarif).Sum(x => x.AdditionalPrice);

            }
        }

        public decimal GetTotalAdditionalPriceCourses
        {
            get
            {
                return PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Course).Sum(x => x.AdditionalPrice);

            }
        }
        #endregion


        /// <summary>
        /// Gibt Waehrungswerte der Umsatzsteuer (nach Sätzen gruppiert) als Liste zurück
        /// </summary>
        public List<VAtValues> GetVatsByClasses
        {
            get
            {
                // Builds one VAtValues per distinct VAT rate across all kinds, in order of first
                // appearance; extra-cost rows are not included here.
                List<VAtValues> result = new List<VAtValues>();

                foreach (XMLBookingSummaryPricesAndVAt item in PublicList)
                {

                    // Linear lookup by rate; decimal equality ignores scale, so 19 and 19.00 fall
                    // into the same entry.
                    VAtValues vatentrie = result.Where(x => x.VAT == item.VAT).FirstOrDefault();

                    // The first line at a rate seeds the entry with that line's totals; later
                    // lines at the same rate add to it in place.
                    if (vatentrie == null)
                    {
                        // add new VatEntrie
                        VAtValues newEntrie = new VAtValues()
                        {
                            VAT = item.VAT,
                            BruttoVal = item.TotalPriceWithVAT,
                            NettoVal = item.NettoPriceTotal,
                            VatValueIncurrency = item.VATValueInCurrency
                        };

                        result.Add(newEntrie);
                    }
                    else
                    {
                        // Example: lines at rate 19 with brutto 119 and 238 plus one at rate 7
                        // with brutto 107 give two entries, 357 at 19 and 107 at 7.
                        vatentrie.NettoVal += item.NettoPriceTotal;
                        vatentrie.BruttoVal += item.TotalPriceWithVAT;
                        vatentrie.VatValueIncurrency += item.VATValueInCurrency;
                    }

                }

                return result;


            }
        }


        public List<VAtValues> GetVatsByClassesCourse
        {
            get {

                List<XMLBookingSummaryPricesAndVAt> Filtered = new List<XMLBookingSummaryPricesAndVAt>();

                // Course lines only; unlike GetVatsByClasses, this also folds in each course's
                // extra-cost VAT rows.
                Filtered = PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Course).ToList();

                List<VAtValues> result = new List<VAtValues>();

                foreach (XMLBookingSummaryPricesAndVAt item in Filtered)
                {

                    // Grouping by rate works as in GetVatsByClasses: seed on first sight, then
                    // accumulate in place.
                    VAtValues vatentrie = result.Where(x => x.VAT == item.VAT).FirstOrDefault();

                    if (vatentrie == null)
                    {
                        // add new VatEntrie
                        VAtValues newEntrie = new VAtValues()
                        {
                            VAT = item.VAT,
                            BruttoVal = item.TotalPriceWithVAT,
                            NettoVal = item.NettoPriceTotal,
                            VatValueIncurrency = item.VATValueInCurrency
                        };

                        result.Add(newEntrie);
                    }
                    else
                    {
                        vatentrie.NettoVal += item.NettoPriceTotal;
                        vatentrie.BruttoVal += item.TotalPriceWithVAT;
                        vatentrie.VatValueIncurrency += item.VATValueInCurrency;
                    }

                    // now get all course extra vat entries
                    if (item.ItemUmsatzsteuer != null && item.ItemUmsatzsteuer.Length > 0)
                    {
                        // Each extra-cost row carries per-booking amounts, so they are multiplied
                        // by the course line's CountOfBookings before merging.
                        foreach (BookingFormatXML.bookingItemUmsatzsteuer extraCostVatItem in item.ItemUmsatzsteuer)
                        {
                            // Extras at a rate already used by a course join that course's entry;
                            // a new rate gets its own entry.
                            VAtValues extraCostVatEntrie = result.Where(x => x.VAT == extraCostVatItem.UST).FirstOrDefault();

                            if (extraCostVatEntrie == null)
                            {
                                // add new VatEntrie
                                VAtValues newEntrie = new VAtValues()
                                {
                                    VAT = extraCostVatItem.UST,
                                    BruttoVal = extraCostVatItem.BruttoBetrag * item.CountOfBookings,
                                    NettoVal = extraCostVatItem.NettoBetrag * item.CountOfBookings,
                                    VatValueIncurrency = extraCostVatItem.USTBetrag * item.CountOfBookings
                                };

                                result.Add(newEntrie);
                            }
                            else
                            {
                                // Example: an extra with NettoBetrag 10 on a course line with 4
                                // bookings adds 40 to the netto value of its rate.
                                extraCostVatEntrie.NettoVal += extraCostVatItem.NettoBetrag * item.CountOfBookings;
                                extraCostVatEntrie.BruttoVal += extraCostVatItem.BruttoBetrag * item.CountOfBookings;
                                extraCostVatEntrie.VatValueIncurrency += extraCostVatItem.USTBetrag * item.CountOfBookings;
                            }

                        }
                    }

                }

                // Rates appear in first-seen order across courses and their extras together.
                return result;


            }
        }




        public List<VAtValues> GetVatsByClassesProducts
        {
            get
            {
                List<XMLBookingSummaryPricesAndVAt> Filtered = new List<XMLBookingSummaryPricesAndVAt>();

                // Product lines only; no extra-cost rows are added in this variant.
                Filtered = PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Product).ToList();

                List<VAtValues> result = new List<VAtValues>();

                foreach (XMLBookingSummaryPricesAndVAt item in Filtered)
                {

                    VAtValues vatentrie = result.Where(x => x.VAT == item.VAT).FirstOrDefault();

                    if (vatentrie == null)
                    {
                        // add new VatEntrie
                        VAtValues newEntrie = new VAtValues()
                        {
                            VAT = item.VAT,
                            BruttoVal = item.TotalPriceWithVAT,
                            NettoVal = item.NettoPriceTotal,
                            VatValueIncurrency = item.VATValueInCurrency
                        };

                        result.Add(newEntrie);
                    }
                    else
                    {
                        vatentrie.NettoVal += item.NettoPriceTotal;
                        vatentrie.BruttoVal += item.TotalPriceWithVAT;
                        vatentrie.VatValueIncurrency += item.VATValueInCurrency;
                    }



                }

                return result;
            }
        }

        public List<VAtValues> GetVatsByClassesTarif
        {
            get
            {
                List<XMLBookingSummaryPricesAndVAt> Filtered = new List<XMLBookingSummaryPricesAndVAt>();

                // Tarif lines only; grouping works the same as in the Product variant.
                Filtered = PublicList.Where(x => x.KindOfProduct == XMLBookingSummaryPricesAndVAt.kindOfProduct.Tarif).ToList();

                List<VAtValues> result = new List<VAtValues>();

                foreach (XMLBookingSummaryPricesAndVAt item in Filtered)
                {

                    VAtValues vatentrie = result.Where(x => x.VAT == item.VAT).FirstOrDefault();

                    if (vatentrie == null)
                    {
                        // add new VatEntrie
                        VAtValues newEntrie = new VAtValues()
                        {
                            VAT = item.VAT,
                            BruttoVal = item.TotalPriceWithVAT,
                            NettoVal = item.NettoPriceTotal,
                            VatValueIncurrency = item.VATValueInCurrency
                        };

                        result.Add(newEntrie);
                    }
                    else
                    {
                        vatentrie.NettoVal += item.NettoPriceTotal;
                        vatentrie.BruttoVal += item.TotalPriceWithVAT;
                        vatentrie.VatValueIncurrency += item.VATValueInCurrency;
                    }



                }

                return result;
            }
        }

        /// <summary>
        /// Does nothing; implementing IDisposable only lets callers wrap the object in a using
        /// block.
        /// </summary>
        public void Dispose()
        {

        }


    }

    /// <summary>
    /// Mutable accumulator for one VAT rate: the grouping properties create it with the first
    /// matching line and then add later lines' amounts to it in place.
    /// </summary>
    public class VAtValues
    {

        decimal vatValueIncurrency;
        public decimal VatValueIncurrency
        {
            get { return vatValueIncurrency; }
            set { vatValueIncurrency = value; }
        }

        decimal bruttoVal;
        decimal nettoVal;

        decimal vAT;
        /// <summary>
        /// The rate that serves as the grouping key; the grouping properties compare it with ==.
        /// </summary>
        public decimal VAT
        {
            get { return vAT; }
            set { vAT = value; }
        }
        public decimal NettoVal
        {
            get { return nettoVal; }
            set { nettoVal = value; }
        }
        public decimal BruttoVal
        {
            get { return bruttoVal; }
            set { bruttoVal = value; }
        }

    }

    /// <summary>
    /// Dient als Ergebnis Wert von BookingFormatHelpers.BookedItems zur gruppierten Darstellung zB von Website usw.
    /// </summary>
    [Serializable]
    public class XMLBookingSummaryPricesAndVAt : IDisposable
    {
        /// <summary>
        /// Decides which per-kind totals and groupings a line is counted in; each line has exactly
        /// one kind.
        /// </summary>
        public enum kindOfProduct { Course, Product, Tarif }

        string datum;

        string productNumber;
        string courseNumber;
        string productTitel;

        decimal vATValueInCurrency;
        decimal totalPriceWithVAT; // Brutto Preis Summe (x Anzahl Buchungen)
        decimal bruttoPreis; // Einzelner Brutto Preiswert (zB 100€)
        decimal vAT;

        int countOfBookings;
        decimal basePrice; //  (Einzelpreis für die Belegung des Kurses)

        kindOfProduct _kindOfProduct;
        string iDFromBooking;

        string gutscheinCode;
        decimal discount;
        decimal additionalPrice;
        decimal extraCost;
        string kursNr;


        public decimal ExtraCost { get { return extraCost; } set { extraCost = value; } }
        public decimal AdditionalPrice { get { return additionalPrice; } set { additionalPrice = value; } }
        /// <summary>
        /// Per-booking amount; TotalDiscount multiplies it by CountOfBookings.
        /// </summary>
        public decimal Discount { get { return discount; } set { discount = value; } }
        public string GutscheinCode { get { return gutscheinCode; } set { gutscheinCode = value; } }
        public string IDFromBooking { get { return iDFromBooking; } set { iDFromBooking = value; } }


        public kindOfProduct KindOfProduct
        {
            get { return _kindOfProduct; }
            set { _kindOfProduct = value; }
        }
        public string ProductTitel
        {
            get { return productTitel; }
            set { productTitel = value; }
        }
        public string CourseNumber
        {
            get { return courseNumber; }
            set { courseNumber = value; }
        }
        public string ProductNumber
        {
            get { return productNumber; }
            set { productNumber = value; }
        }
        /// <summary>
        /// Multiplier for the per-line totals; 0 makes TotalPriceWithVAT, TotalDiscount and the
        /// extra-cost amounts in GetVatsByClassesCourse all 0.
        /// </summary>
        public int CountOfBookings
        {
            get { return countOfBookings; }
            set { countOfBookings = value; }
        }
        /// <summary>
        /// Passed unchanged to the netto and VAT helpers and used as the grouping key in
        /// SummaryOfBookeditemsFromXML.
        /// </summary>
        public decimal VAT
        {
            get { return vAT; }
            set { vAT = value; }
        }

        /// <summary>
        /// Belegungspreis (1) INKLUSIVE Ermässigung und Preiserhöhung - Multiple Buchungen im Kurs pro Belegungsart und Teilnehmer gelten als EINE Belegung - ferner gilt dies
        /// nur für Produkte und Kurs-Belegungen - nicht für Extra
        /// </summary>
        public decimal BruttoPreis
        {
            get { return bruttoPreis; }
            set { bruttoPreis = value; }
        }

        /// <summary>
        /// Zusätzliche Kursausgaben
        /// </summary>
        public BookingFormatXML.bookingItemUmsatzsteuer[] ItemUmsatzsteuer {

            // May be null or empty; GetVatsByClassesCourse checks both before iterating.
            get
            {
                return itemUmsatzsteuer;
            }
            set
            {
                itemUmsatzsteuer = value;
            }

        }



        /// <summary>
        /// Gesamt-Preis der Buchung x Anzahl Belegungen (gilt nur für Kurse, Produkte und Tarife )
        /// </summary>
        public decimal TotalPriceWithVAT
        {
            // Derived, not stored: BruttoPreis 100 with 3 bookings gives 300.
            get
            {
                return BruttoPreis * CountOfBookings;
            }

        }

        /// <summary>
        /// Gesamt-Erhöhung (Summe der zu zahlenden Erhöhungen x Belegungen)
        /// </summary>
        public decimal TotalDiscount
        {
            get
            {
                return Discount * CountOfBookings;
            }

        }
        /// <summary>
        /// Backing array for ItemUmsatzsteuer, holding per-booking extra-cost VAT rows of the
        /// bookings XML type.
        /// </summary>
        BookingFormatXML.bookingItemUmsatzsteuer[] itemUmsatzsteuer;

      

        public decimal VATValueInCurrency
        {
            // Computed on each read from NettoPriceTotal, the rate and the settings object
            // returned by publicProperties.Instance(), so it chains through NettoPriceTotal and
            // TotalPriceWithVAT and changes if those settings change.
            get
            {
                return KursOrganizer.classes.BruttoNetto.getCalculatedUmsatzsteuerValue(NettoPriceTotal, VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            }
        }


        public decimal NettoPriceTotal
        {
            get
            {
                // Derives netto from the brutto total and the rate through the BruttoNetto helper,
                // using the same settings object; nothing is cached.
                return KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(TotalPriceWithVAT, VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            }
        }

        public string Datum {

            get
            {
                return datum;
            }

            set
            {
                datum = value;
            }

        }
        public string KursNr
        {

            get
            {
                return kursNr;
            }

            set
            {
                kursNr = value;
            }

        }

        /// <summary>
        /// Empty; the class holds no resources to release.
        /// </summary>
        public void Dispose()
        {

        }

    }


    /// <summary>
    /// Flat string record for one booked item; SeminarPrice and SeminarDatum are kept as text, so
    /// no parsing or formatting happens here.
    /// </summary>
    public class BookingApprovalData
    {

        public string SeminarNr { get; set; }
        public string SeminarType { get; set; }
        public string SeminarName { get; set; }
        public string SeminarDatum { get; set; }        
        public string SeminarPrice { get; set; }
        public string Participant { get; set; }
        public string ItemID { get; set; }
        public string OrderID { get; set; }
        public int ID { get; set; }

    }


    /// <summary>
    /// Order-level counterpart of BookingApprovalData, carrying only participant, order id and
    /// numeric id.
    /// </summary>
    public class BookingOrderApprovalData
    {
        public string Participant { get; set; }
        public string OrderID { get; set; }
        public int ID { get; set; }

    }

    /// <summary>
    /// Container for the XmlSerializer types of a registration document, with Registrierung as the
    /// root.
    /// </summary>
    public class RegistrierungFormat
    {



        /// <summary>
        /// Serializer root: the element name defaults to the class name Registrierung in the empty
        /// namespace, and its Teilnehmer child maps to the property below.
        /// </summary>
        [System.Serializable()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlType(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class Registrierung
        {

            private RegistrierungTeilnehmer teilnehmerField;

            [System.Xml.Serialization.XmlElementAttribute("Teilnehmer")]
            public RegistrierungTeilnehmer Teilnehmer
            {
                get
                {
                    return this.teilnehmerField;
                }
                set
                {
                    this.teilnehmerField = value;
                }
            }
        }

        /// <summary>
        /// Without explicit attributes each property maps to a child element named exactly like the
        /// property, so renaming a property changes the XML it reads and writes.
        /// </summary>
        [System.Serializable()]
        [System.Xml.Serialization.XmlType(AnonymousType = true)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class RegistrierungTeilnehmer
        {

            private string guidField;

            private string anredeField;

            private string vornameField;

            private string nachnameField;

            private string firmaField;

            private string benutzernameField;

            private string passwortField;

            private string kundennummer;

            private string arbeitetbei;

            /// <summary>
            /// Value type: when the element is absent it stays default(DateTime), never null.
            /// </summary>
            private System.DateTime geburtsdatum;

            private string zusatz;

            private RegistrierungTeilnehmerAddress addressField;

            private RegistrierungTeilnehmerContact contactField;



            public string Guid
            {
                get
                {
                    return this.guidField;
                }
                set
                {
                    this.guidField = value;
                }
            }

            public string Anrede
            {
                get
                {
                    return this.anredeField;
                }
                set
                {
                    this.anredeField = value;
                }
            }

            public string Vorname
            {
                get
                {
                    return this.vornameField;
                }
                set
                {
                    this.vornameField = value;
                }
            }

            public string Nachname
            {
                get
                {
                    return this.nachnameField;
                }
                set
                {
                    this.nachnameField = value;
                }
            }

            public string Kundennummer
            {
                get
                {
                    return this.kundennummer;
                }
                set
                {
                    this.kundennummer = value;
                }
            }

            public string Firma
            {
                get
                {
                    return this.firmaField;
                }
                set
                {
                    this.firmaField = value;
                }
            }

            public string Arbeitetbei
            {
                get
                {
                    return this.arbeitetbei;
                }
                set
                {
                    this.arbeitetbei = value;
                }
            }

            public System.DateTime Geburtsdatum
            {
                get
                {
                    return this.geburtsdatum;
                }
                set
                {
                    this.geburtsdatum = value;
                }
            }

            public string Benutzername
            {
                get
                {
                    return this.benutzernameField;
                }
                set
                {
                    this.benutzernameField = value;
                }
            }

            public string Passwort
            {
                get
                {
                    return this.passwortField;
                }
                set
                {
                    this.passwortField = value;
                }
            }

            public string Zusatz
            {
                get
                {
                    return this.zusatz;
                }
                set
                {
                    this.zusatz = value;
                }
            }

            public RegistrierungTeilnehmerAddress Address
            {
                get
                {
                    return this.addressField;
                }
                set
                {
                    this.addressField = value;
                }
            }

            /// <summary>
            /// The lowercase property name is the XML element name, so documents must spell the
            /// element contact in lowercase.
            /// </summary>
            public RegistrierungTeilnehmerContact contact
            {
                get
                {
                    return this.contactField;
                }
                set
                {
                    this.contactField = value;
                }
            }
        }

        /// <summary>
        /// All four address parts are strings, so values such as postal codes keep any leading
        /// zeros.
        /// </summary>
        [System.Serializable()]
        [System.Xml.Serialization.XmlType(AnonymousType = true)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class RegistrierungTeilnehmerAddress
        {

            private string strasseField;

            private string hausnummerField;

            private string pLZField;

            private string ortField;

            public string Strasse
            {
                get
                {
                    return this.strasseField;
                }
                set
                {
                    this.strasseField = value;
                }
            }

            public string Hausnummer
            {
                get
                {
                    return this.hausnummerField;
                }
                set
                {
                    this.hausnummerField = value;
                }
            }

            public string PLZ
            {
                get
                {
                    return this.pLZField;
                }
                set
                {
                    this.pLZField = value;
                }
            }

            public string Ort
            {
                get
                {
                    return this.ortField;
                }
                set
                {
                    this.ortField = value;
                }
            }
        }

        /// <summary>
        /// Three string children; an empty element deserializes as an empty string, a missing one
        /// stays null.
        /// </summary>
        [System.Serializable()]
        [System.Xml.Serialization.XmlType(AnonymousType = true)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class RegistrierungTeilnehmerContact
        {

            private string emailField;

            private string telefonField;

            private string faxField;

            public string Email
            {
                get
                {
                    return this.emailField;
                }
                set
                {
                    this.emailField = value;
                }
            }

            public string Telefon
            {
                get
                {
                    return this.telefonField;
                }
                set
                {
                    this.telefonField = value;
                }
            }

            public string Fax
            {
                get
                {
                    return this.faxField;
                }
                set
                {
                    this.faxField = value;
                }
            }
        }




    }
}
