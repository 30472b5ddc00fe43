/*
 * Holds an order line that XPO persists, with an audit trail and derived prices. Property setters
 * raise OnChanged, which collects each edit of an existing order in a private change list. OnSaved
 * or OnDeleting turns that list into one Audit record with ModificationInfo rows and then empties
 * it. OnSaving and OnDeleting also write replication entries through streamHelper. Net and gross
 * totals are built from unit price, quantity, discount, VAT and selected surcharges kept as JSON.
 * tblOrdersSummary is a plain class that copies the order fields for invoice display and
 * calculates totals without surcharges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using Newtonsoft.Json;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
    public class tblOrders : XPCustomObject
    {
        /// <summary>
        /// Edits collected between saves. OnChanged appends to it, and UpdateAudit writes it out
        /// and clears it, so it only ever holds edits not yet audited.
        /// </summary>
        private List<Change> changes = new List<Change>();

        /// <summary>
        /// One recorded edit. Plain properties fill the text pair. Object-valued properties fill
        /// the byte pair with their serialized form.
        /// </summary>
        private struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public Byte[] OldByte;
            public Byte[] NewByte;
        }

        public tblOrders(Session session)
            : base(session)
        {
        }

        public tblOrders()
            : base(Session.DefaultSession)
        {
        }

        protected tblOrders(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
            : base(session, classInfo)
        {
        }

        /// <summary>
        /// Gives each newly built order its key from streamHelper. Guid.Parse throws a
        /// FormatException if the returned text is not a valid GUID, and the object is then left
        /// without a key.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            Id = System.Guid.Parse(streamHelper.getGuid());
        }

        /// <summary>
        /// Reads or writes any mapped member by name through the XPO class metadata, so callers can
        /// address columns by string.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        protected override void OnSaving()
        {
            // The new or edited status has to be read here, before base.OnSaving, while the
            // session still reports whether the object is new.
            if (Session.IsNewObject(this) == true)
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblOrders, replikationsStatus.repStatus.neu, Id.ToString(), Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblOrders, replikationsStatus.repStatus.bearbeitet, Id.ToString(), Session);
            }
            base.OnSaving();
        }


        /// <summary>
        /// Funktion um Änderungen zu speichern 
        /// </summary>
        private void UpdateAudit(Action act)
        {
            // An update with nothing recorded produces no audit at all. Insert and Delete always
            // get this far.
            if ((act == Action.Update) && (changes.Count() == 0))
            {
                return;
            }

            // The audit objects are created in the order's own session, so they are committed
            // together with it.
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // Produces text such as the full class name followed by the key in brackets, for
            // example "K3Daten.tblOrders(<guid>)".
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // Joins the operating system user name and the application login, separated by a
            // space.
            audit.User = string.Format("{0} {1}", Environment.UserName,login_helper.GetUser);
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The audit header is saved only when at least one change exists. OnChanged records
            // nothing for new objects, so a plain insert normally has an empty list here.
            if (changes.Count > 0) audit.Save();

            foreach (Change ch in changes)
            {
                var mi = new ModificationInfo(Session);
                mi.Audit = audit;
                mi.PropertyName = ch.PropertyName;
                mi.OldValue = ch.PrevValue;
                mi.NewValue = ch.Value;
                mi.OldBytes = ch.OldByte;
                mi.NewBytes = ch.NewByte;
                mi.Save();
            }

            // The commit only runs when the session's type name contains "unitofwork", ignoring
            // case. Any exception from the type check or the commit is swallowed, so the list
            // below is cleared either way.
            try
            {
                Type t = (Session).GetType();
                if (t.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork uow = (UnitOfWork)Session;
                    uow.CommitChanges();
                }
            }
            catch
            { }

            // Without this, the same edits would be written again on the next save.
            changes.Clear(); // Zurücksetzen der Changes 
        }

        protected override void OnSaved()
        {
            base.OnSaved();
            // Chooses Insert when the session still reports the object as new after saving, and
            // Update otherwise.
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }

        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            // Compares the arrays element by element. Two nulls count as equal, and a null against
            // a non-null array counts as different.
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }


        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {

            base.OnChanged(propertyName, oldValue, newValue);
            // Edits made before the first save are never recorded, which keeps insert audits free
            // of per-field rows.
            if (Session.IsNewObject(this))
                return;

            // This is a substring match, so any property whose name contains "OptimisticLock" is
            // skipped.
            if (propertyName.Contains("OptimisticLock") == true)
                return; //Änderungen am optimistischenLock ausschliessen 


            // These properties are matched by substring and audited as binary-serialized snapshots
            // instead of text.
            if (propertyName.Contains("paymentMethods") ||
                propertyName.Contains("additionalPriceInformation") ||
                propertyName.Contains("languageItems") ||
                    propertyName.Contains("ProductIcon") ||
                    propertyName.Contains("ProductIconForHeader")
                )
            {
                // For these properties a change away from null is not recorded at all.
                if (oldValue == null)
                    return;


                // These byte arrays are used only for the equality test. The stored bytes are
                // serialized again below.
                byte[] objOldByte = ObjectToByteArray(oldValue);
                byte[] objNewByte = ObjectToByteArray(newValue);
                // Icon properties skip the comparison, so every assignment to them is recorded.
                // For the other properties, identical serialized bytes mean no change. If
                // serialization fails on both sides, both results are null, they compare equal,
                // and the change is dropped.
                if(propertyName.Contains("ProductIcon") || propertyName.Contains("ProductIconForHeader"))
                { }
                else
                {
                    if (ByteArrayCompare(objOldByte, objNewByte))
                        return;
                }
                Change change = new Change();
                change.PropertyName = propertyName;
                change.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                change.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(change);
            }
            else
            {
                Change change = new Change();
                change.PropertyName = propertyName;
                // A quantity changed from 2 to 3 is stored as "2" and "3". A null side is stored
                // as "<NULL>".
                change.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                change.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(change);
            }
        }

        /// <summary>
        /// Serializes with BinaryFormatter. Types that cannot be serialized throw inside the try
        /// block, so the method returns null instead of an exception.
        /// </summary>
        private Byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (var ms = new MemoryStream())
                {
                    ms.Position = 0;
                    bf.Serialize(ms, obj);
                    return ms.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }

        protected override void OnDeleting()
        {
            // The deletion is registered for replication before the base handler runs.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblOrders, replikationsStatus.repStatus.geloescht, Id.ToString(), Session);
            base.OnDeleting();
            // Records the key value as the old value and "<DELETED>" as the new one. Any unsaved
            // edits still in the list are written with it.
            Change change = new Change();
            change.PropertyName = ClassInfo.KeyProperty.Name;
            change.PrevValue = Session.GetKeyValue(this).ToString();
            change.Value = "<DELETED>";
            changes.Add(change);

            UpdateAudit(Action.Delete);
        }

        private System.Guid id;

        [Key(true)]   // if the mapping accome with more than one column to tables, the Key(autoIncrement) attribute has to mentioned explicit here even when this should be the class used Model in tblOrders.XPO
        public System.Guid Id
        {
            get { return id; }
            set { SetPropertyValue("Id", ref id, value); }
        }

        private System.Guid productID;

        public System.Guid ProductID
        {
            get { return productID; }
            set { SetPropertyValue("ProductID", ref productID, value); }
        }


        private tblProducts _productInfos = null;

        [DisplayName("Produktinfos")]
        public tblProducts ProductInfos
        {
            get
            {
                // The lookup is cached after the first non-null result. A later change of
                // ProductID does not refresh it, and a null result is looked up again on every
                // read.
                if (_productInfos == null)
                {
                    _productInfos = dbLookUp.getProductByID(ProductID, this.Session);
                }
                return _productInfos;
            }
        }


        private System.Guid projectBaseTemplateID;

        [DisplayName("Referenz Guid zu ProjectBaseTemplate")]
        public System.Guid ProjectBaseTemplateID

        {
            get => projectBaseTemplateID;
            // The name passed here is lowercase "projectBaseTemplateID", so change notifications
            // and audit rows use that spelling rather than the property name.
            set => SetPropertyValue("projectBaseTemplateID", ref projectBaseTemplateID, value);
        }


        [DisplayName("Referenz zu Projectsbasetemplate")]
        public ProjectBaseTemplate BaseTemplateReference
        {
            get
            {
                // This lookup is not cached and runs on every read.
                return dbLookUp.getProjectBaseTemplateByID(ProjectBaseTemplateID, this.Session);

            }
        }

        private string webResourseLinkWithAuthentication;
        [NonPersistent]
        [DisplayName("Web Ressourcen Link")]
        public string WebResourseLinkWithAuthentication
        {
            // Returns an empty string unless the order is an online resource with a known product.
            // Otherwise it appends the validation code from streamHelper to the configured base
            // address. For example, base "B" with code "abc" gives "B?AuthCode=abc".
            get
            {
                if (IsOnlineResource == false)
                    return string.Empty; //keine Online Ressource
                if (ProductInfos == null)
                    return string.Empty;

                string Validationcode = streamHelper.GetVideoValidationCode(validationSource.Product, TarifReference.repGuid, ProductInfos.ID.ToString(), this.Session);

                return MITETOR.classes.publicProperties.Instance().PropertiesClass.WebContentValidierungsBasisAdresse + "?AuthCode=" + Validationcode;

            }
        }

        [DisplayName("Quantität")]
        public decimal Quantity
        {
            get { return quantity; }
            set { SetPropertyValue("Quantity", ref quantity, value); }
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Produktbeschreibung als RTF")]
        public string DescriptionProduct
        {
            get { return descriptionProduct; }
            set { SetPropertyValue("DescriptionProduct", ref descriptionProduct, value); }
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Beschreibung")]
        public string DescriptionNote
        {
            get { return descriptionNote; }
            set { SetPropertyValue("DescriptionNote", ref descriptionNote, value); }
        }



        private decimal quantity;
        private string descriptionProduct;
        private string descriptionNote;
        private decimal unitPrice;
        private decimal discountInPercent;
        private decimal discountInCurrency;
        private decimal additionalNettoSum;

        [DisplayName("Preis pro Einheit")]
        public decimal UnitPrice
        {
            get { return unitPrice; }
            set { SetPropertyValue(nameof(UnitPrice), ref unitPrice, value); }
        }

        [DisplayName("Rabatt in Prozent")]
        public decimal DiscountInPercent
        {
            get
            {
                // Values above 1 are treated as whole percentages and values up to 1 as fractions.
                // A stored 15 reads as 0.15, a stored 0.15 stays 0.15, and exactly 1 means 100%.
                if (discountInPercent > 1)
                    return discountInPercent / 100;
                else
                    return discountInPercent;
            }
            set { SetPropertyValue("DiscountInPercent", ref discountInPercent, value); }
        }

        [DisplayName("Rabatt nominal")]
        public decimal DiscountInCurrency
        {
            get { return discountInCurrency; }
            set { SetPropertyValue("DiscountInCurrency", ref discountInCurrency, value); }
        }
        [DisplayName("Berechneter Rabatt")]
        public decimal Discount
        {
            get
            {
                // A nominal discount applies once for the whole line, not per unit. A percentage
                // discount applies to the unit price times quantity, without surcharges. For
                // example, unit 100, quantity 2 and 10% give 0.1 × 100 × 2 = 20.
                if (DiscountIsSetInCurrency)
                {
                    return this.DiscountInCurrency;
                }
                else
                {                    
                    return this.DiscountInPercent * UnitPrice * Quantity;
                }
            }
        }

        [DisplayName("Rabatt ist nominal eingetragen")]
        public bool DiscountIsSetInCurrency
        {
            get { return discountIsSetInCurrency; }
            set { SetPropertyValue("DiscountIsSetInCurrency", ref discountIsSetInCurrency, value); }
        }

        [DisplayName("kalkulierter Netto Preis")]
        public decimal TotalPriceNetto
        {
            get
            {
                // Surcharges are added per unit before multiplying, and the discount is subtracted
                // once. For example, unit 100, surcharges 5, quantity 2 and discount 20 give 105 ×
                // 2 − 20 = 190.
                return (UnitPrice + AdditionalNettoSum) * Quantity - Discount;
            }
        }

        [DisplayName("Zusätzliche Nettosmme")]
        public decimal AdditionalNettoSum
        {
            get
            {
                // The JSON is parsed again on every call, twice per read here. The null check
                // catches JSON that deserializes to null. Only entries marked Selected are summed.
                if (this.GetAdditionalPricesPerProduct() == null) //Produkt ist nicht gesetzt, keine Zuschläge
                {
                    return decimal.Zero;
                }
                return (this.GetAdditionalPricesPerProduct().PricesList.Where(x => x.Selected == true).Sum(x => x.PreisNetto));
            }
        }

        [DisplayName("Zusätzliche Bruttosumme")]
        public decimal AdditionalBruttoSum
        {
            get
            {
                if (this.GetAdditionalPricesPerProduct() == null) //Produkt ist nicht gesetzt, keine Zuschläge
                {
                    return decimal.Zero;
                }
                // Same rule as AdditionalNettoSum, but it sums the gross value of each selected
                // surcharge.
                return (this.GetAdditionalPricesPerProduct().PricesList.Where(x => x.Selected == true).Sum(x => x.PreisBrutto));
            }
        }

        /// <summary>
        /// XPO evaluates this expression against the object's members. The discount is grossed up
        /// with the same VAT as the price.
        /// </summary>
        [PersistentAlias("([UnitPrice] * [Quantity] * (1 + [VAT])) - ([Discount]* (1 + [VAT]))")]
        [DisplayName("Bruttopreis mit VAT")]
        public decimal TotalPriceBrutto
        {
            get
            {
                // Gross surcharges are added per unit and are never discounted. For example, unit
                // 100, quantity 2, VAT 0.19 and discount 20 give 238 − 23.8 = 214.2. Adding
                // surcharges of 5.95 gives 214.2 + 2 × 5.95 = 226.1.
                return (decimal)EvaluateAlias(nameof(TotalPriceBrutto)) + (Quantity * AdditionalBruttoSum);
            }
        }

        private decimal discount;

        private bool discountIsSetInCurrency;

        private decimal vAT;

        [DisplayName("Mehrwertsteuer")]
        public decimal VAT
        {
            get
            {
                // Uses the same normalisation as DiscountInPercent: a stored 19 reads as 0.19, and
                // a stored 0.19 is returned unchanged.
                if (vAT > 1)
                    return vAT / 100;
                else
                    return vAT;
            }
            set { SetPropertyValue("VAT", ref vAT, value); }
        }

        private tblTarifeTeilnehmer tarifReference;

        /// <summary>
        /// XPO pairs this reference with the collection on tblTarifeTeilnehmer that carries the
        /// same association name.
        /// </summary>
        [Association("ReferenceOrderToTarif")]
        [DisplayName("Referenz zu tblTarifeTeilnehmer")]
        public tblTarifeTeilnehmer TarifReference
        {
            get { return tarifReference; }
            set { SetPropertyValue<tblTarifeTeilnehmer>("TarifReference", ref tarifReference, value); }
        }

        private int orderItem;

        [DisplayName("Laufende Nummer")]
        public int OrderItem
        {
            get => orderItem;
            set => SetPropertyValue(nameof(OrderItem), ref orderItem, value);
        }

        private bool isOnlineResource;

        [DisplayName("Ist Online Resource")]
        public bool IsOnlineResource
        {
            get => isOnlineResource;
            set => SetPropertyValue(nameof(IsOnlineResource), ref isOnlineResource, value);
        }

        private string uRLToProduct;

        [DisplayName("URL des Produkts")]
        [Size(800)]
        public string URLToProduct
        {
            get => uRLToProduct;
            set => SetPropertyValue(nameof(URLToProduct), ref uRLToProduct, value);
        }

        private bool positionChecked;

        /// <summary>
        /// Das ist ein marker der in manchen Funktionen eingebaut wurde, der aussagt ob eine Position bereits verarbeitet ist. 
        /// Dadurch kann z.B. verhindert werden das Fehlbuchungen vorliegen oder mehre 
        /// Positionen in einer Rechnung auftauchen  
        /// </summary>
        [DisplayName("PositionChecked marker für Verschiedenes")]
        public bool PositionChecked
        {
            get => positionChecked;
            set => SetPropertyValue(nameof(PositionChecked), ref positionChecked, value);
        }

        private bool orderAlreadyCanceled;

        /// <summary>
        /// Ein Marker der die Order als gestrichen markiert. 
        /// Das kann vorkommen wenn eine Arbeitsabsage vorliegt oder auch 
        /// ein Ersatzteilnehmer Zahlungsdaten nicht bestätigt hat. Dann ist die Order 
        /// zwar da, jedoch wird sie nicht mehr gezählt und nicht auf Kursbögen ausgegeben.
        /// Die Order dient also als "Historieneintrag", damit nach der doppelten Buchungsbestätigung 
        /// nachvollziehbar ist was passiert ist. 
        /// </summary>
        [DisplayName("Order ist gestrichen")]
        public bool OrderAlreadyCanceled
        {
            get => orderAlreadyCanceled;
            set => SetPropertyValue(nameof(OrderAlreadyCanceled), ref orderAlreadyCanceled, value);
        }

        /// <summary>
        /// Ist ein Json String in dem mehre OrderAddidionalPriceItems gespeichert sind 
        /// </summary>
        private string _addidionalPricesPerProduct = string.Empty;

        [DisplayName("Zusätzliche Preise pro Produkt")]
        [Size(SizeAttribute.Unlimited)]
        public string AdditionalPricesPerProduct
        {
            get => _addidionalPricesPerProduct;
            set => SetPropertyValue(nameof(AdditionalPricesPerProduct), ref _addidionalPricesPerProduct, value);
        }

        /// <summary>
        /// Speichert die Daten für den Moodle Report ab
        /// </summary>
        private string moodleGradeReport;

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Moodle Grade Report Data")]
        public string MoodleGradeReport
        {
            get { return moodleGradeReport; }
            set { SetPropertyValue(nameof(MoodleGradeReport), ref moodleGradeReport, value); }
        }



        /// <summary>
        /// Flag ob der Moodle Kurs abgeschlossen ist 
        /// </summary>
        private bool moodleCourseComplete;

        public bool MoodleCourseComplete
        {
            get => moodleCourseComplete;
            set => SetPropertyValue(nameof(MoodleCourseComplete), ref moodleCourseComplete, value);
        }

        /// <summary>
        /// Datum wann der Moodle Kurs abgeschlossen wurde 
        /// </summary>
        private DateTime moodleCourseCompletionDate;

        public DateTime MoodleCourseCompletionDate
        {
            get => moodleCourseCompletionDate;
            set => SetPropertyValue(nameof(MoodleCourseCompletionDate), ref moodleCourseCompletionDate, value);
        }

        /// <summary>
        /// Enthält den Text für das Zertifikat und damit den Trainerinformationen. 
        /// </summary>
        private string certificateText;

        [DisplayName("Zertifikatstext als RTF Text")]
        [Size(SizeAttribute.Unlimited)]
        public string CertificateText
        {
            get => certificateText;
            set => SetPropertyValue(nameof(CertificateText), ref certificateText, value);
        }



        private int certificateDocID;

        public int CertificateDocID
        {
            get => certificateDocID;
            set => SetPropertyValue(nameof(CertificateDocID), ref certificateDocID, value);
        }

        /// <summary>
        /// marker ob bereits ein Zertifikat erstellt wurde 
        /// </summary>
        private bool certificateCreated;

        public bool CertificateCreated
        {
            get => certificateCreated;
            set => SetPropertyValue(nameof(CertificateCreated), ref certificateCreated, value);
        }

        public DateTime CertificateCreatedOnFirstTime
        {
            get => certificateCreatedOnFirstTime;
            set => SetPropertyValue(nameof(CertificateCreatedOnFirstTime), ref certificateCreatedOnFirstTime, value);
        }

        private System.DateTime certificateCreatedOnFirstTime;

        /// <summary>
        /// Stores the list as indented JSON. This goes through SetPropertyValue, and the property
        /// name matches none of the binary-audited names, so the audit records the full old and new
        /// JSON as text. On failure the property becomes empty, which the reader treats as an empty
        /// list.
        /// </summary>
        public void SerializeAdditionalPricesPerProduct(AdditionalPricesPerProducts pricesList)
        {
            try
            {
                AdditionalPricesPerProduct = JsonConvert.SerializeObject(pricesList, Formatting.Indented);
            }
            catch (Exception ex)
            {
                AdditionalPricesPerProduct = string.Empty;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Empty text and malformed JSON both yield a fresh empty list object, with the parse error
        /// written to the console. A JSON literal null can still yield null, which the price
        /// getters check for.
        /// </summary>
        public AdditionalPricesPerProducts GetAdditionalPricesPerProduct()
        {
            AdditionalPricesPerProducts result = null;
            if (!string.IsNullOrEmpty(AdditionalPricesPerProduct))
            {
                try
                {
                    result = JsonConvert.DeserializeObject<AdditionalPricesPerProducts>(AdditionalPricesPerProduct);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    result = new AdditionalPricesPerProducts();
                }
            }
            else
            {
                result = new AdditionalPricesPerProducts();
            }
            return result;
        }
    }

    //RE-Summary für die Rechnungsanzeige im Frontenmd 
    public class tblOrdersSummary
    {
        private string uRLToProduct;

        private bool isOnlineResource;

        private System.Guid id;
        private System.Guid productID;
        private decimal quantity;
        private string descriptionProduct;
        private string descriptionNote;
        private decimal unitPrice;
        private decimal discountInPercent;
        private decimal discountInCurrency;
        private decimal discount;
        private bool discountIsSetInCurrency;
        private decimal vAT;
        private int orderItem;

        public System.Guid Id { get; set; }

        public System.Guid ProductID { get; set; }

        [DevExpress.Xpo.NonPersistent]
        [DevExpress.Xpo.Delayed]
        [System.ComponentModel.DisplayName("Referenz zu tblProducts")]
        public tblProducts ProductInfos
        {
            get
            {
                // This class has no session of its own, so it uses the XPO default session, and
                // the lookup runs on every read.
                return dbLookUp.getProductByID(ProductID, DevExpress.Xpo.XpoDefault.Session);
            }
        }
        public decimal Quantity { get; set; }
        [DevExpress.Xpo.Size(DevExpress.Xpo.SizeAttribute.Unlimited)]
        [System.ComponentModel.DisplayName("Produktbeschreibung als RTF")]
        public string DescriptionProduct { get; set; }
        [DevExpress.Xpo.Size(DevExpress.Xpo.SizeAttribute.Unlimited)]
        [System.ComponentModel.DisplayName("Produktbeschreibung")]
        public string DescriptionNote { get; set; }
        [System.ComponentModel.DisplayName("Preis ohne Mehrwertsteuer")]
        public Decimal UnitPrice { get; set; }
        [System.ComponentModel.DisplayName("Rabatt in Prozent")]
        public Decimal DiscountInPercent { get; set; }
        [System.ComponentModel.DisplayName("Rabatt nominal")]
        public Decimal DiscountInCurrency { get; set; }
        [System.ComponentModel.DisplayName("berechneter Rabatt")]
        public Decimal Discount
        {
            get
            {
                if (DiscountIsSetInCurrency)
                {
                    // As in tblOrders, a nominal discount applies once for the whole line.
                    return DiscountInCurrency;
                }
                else
                {
                    // Unlike tblOrders, the percentage is used as stored, with no conversion of
                    // values above 1. A stored 10 with unit 100 and quantity 2 gives 2000, while
                    // 0.1 gives 20.
                    return DiscountInPercent * UnitPrice * Quantity;
                }
            }
        }
        [System.ComponentModel.DisplayName("Rabatt ist in Währung angegeben")]
        public Boolean DiscountIsSetInCurrency { get; set; }
        [System.ComponentModel.DisplayName("kalkulierter Nettopreis")]
        public Decimal TotalPriceNetto
        {
            get
            {
                // Surcharges are not part of the summary, so this is just unit price times
                // quantity minus the discount.
                return (UnitPrice * Quantity) - Discount;
            }
        }

        [System.ComponentModel.DisplayName("kalkulierter Bruttorpreis")] //zunächst wird der Preis auf Brutto umgerechnet, dann der rabatt, somit kann der Rabatt auf die bruttosumme wirken 
        public decimal TotalPriceBrutto
        {
            get
            {
                // Here the gross discount comes from the BruttoNetto helper, which uses VAT and
                // the application properties, instead of being multiplied by 1 + VAT in place. VAT
                // is used exactly as stored, so it must already be a fraction such as 0.19. A
                // stored 19 would multiply the price by 20.
                return ((UnitPrice * Quantity) * (decimal.One + VAT)) - (KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(Discount, VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass));
            }
        }

        [System.ComponentModel.DisplayName("Mehrwertsteuer")]
        public Decimal VAT { get; set; }
        [System.ComponentModel.DisplayName("Laufende Nummer")]
        public int OrderItem { get; set; }

        [System.ComponentModel.DisplayName("Ist online Ressource")]
        public bool IsOnlineResource { get => isOnlineResource; set => isOnlineResource = value; }

        [DevExpress.Xpo.Size(800)]
        [System.ComponentModel.DisplayName("Produkt URL")]
        public string URLToProduct { get => uRLToProduct; set => uRLToProduct = value; }

        [System.ComponentModel.DisplayName("PositionChecked marker für Verschiedenes")]
        public bool PositionChecked { get; set; }
        [System.ComponentModel.DisplayName("Bestellung wurde gestrichen")]
        public bool OrderAlreadyCanceled { get; set; } 

        /// <summary>
        /// Every property starts at its default value, and callers are expected to copy the values
        /// over from an order.
        /// </summary>
        public tblOrdersSummary()
        {

        }

    }
}
