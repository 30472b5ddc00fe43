/*
 * Stores a product record through DevExpress XPO and keeps an audit trail of its edits. Once the
 * object is stored, OnChanged queues one entry per property change. Plain values are kept as text;
 * a few complex or image properties are kept as BinaryFormatter bytes. OnSaved and OnDeleting pass
 * that queue to UpdateAudit, which writes an Audit row plus one ModificationInfo row per entry,
 * commits the session when it is a unit of work, and then empties the queue. OnSaving and
 * OnDeleting also write replication entries through streamHelper. The other members are persistent
 * properties and helpers that split, serialize or derive values from them.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten {
    /// <summary>
    /// Derives from XPCustomObject, which adds no automatic OID field, so the Guid ID property
    /// declared below is the record's primary key.
    /// </summary>
    public class tblProducts : XPCustomObject {
        public tblProducts(Session session)
            : base(session) {
        }

        /// <summary>
        /// Binds the object to XPO's DefaultSession, so an instance built this way only works where
        /// that default session has been set up.
        /// </summary>
        public tblProducts()
            : base(DevExpress.Xpo.Session.DefaultSession) {
        }

        protected tblProducts(Session session, XPClassInfo classInfo)
            : base(session, classInfo) {
        }

        public override string ToString() {
            return string.Format("{0} (ID: {1})", ProductName, ID);
        }

        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, not for ones loaded from the
        /// database, so a loaded record keeps its stored ID. Guid.Parse throws a FormatException if
        /// streamHelper.getGuid returns text that is not in a GUID format.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
            ID = Guid.Parse(streamHelper.getGuid());
        }

        /// <summary>
        /// Reads or writes any persistent member by its name through XPO metadata, so callers can
        /// address columns by string. A write goes through the member's SetValue rather than the
        /// typed property setter.
        /// </summary>
        public object this[string propertyName] {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        /// <summary>
        /// Turns the queued Change entries into audit rows; the act value decides what is recorded
        /// as the Action. OnSaved and OnDeleting both call it after they have filled the queue.
        /// </summary>
        private void UpdateAudit(Action act) {
            // An update with nothing queued writes no audit at all. This is the case when only
            // ignored or unchanged properties were set.
            if (act == Action.Update)
                if (changes.Count == 0)
                    return;
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // Produces text such as "K3Daten.tblProducts(<key>)": the full class name followed by
            // the key value in parentheses.
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // Joins the operating-system user name and login_helper.GetUser with a single space,
            // so both identities appear in one field.
            audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The Audit row is saved only when at least one entry is queued. The loop below runs
            // only in that case, so every ModificationInfo it saves points at a saved Audit.
            if (changes.Count > 0) audit.Save();

            foreach (Change c in changes) {
                ModificationInfo mod = new ModificationInfo(Session);
                mod.Audit = audit;
                mod.PropertyName = c.PropertyName;
                mod.OldValue = c.PrevValue;
                mod.NewValue = c.Value;
                mod.OldBytes = c.OldByte;
                mod.NewBytes = c.NewByte;
                mod.Save();
            }

            // The session type is detected by its name. Any exception from the cast or from
            // CommitChanges is swallowed, so a failed commit never reaches the save or delete that
            // triggered the audit.
            try {
                System.Type t = Session.GetType();
                if (t.Name.ToLower().Contains("unitofwork")) {
                    UnitOfWork uow = (UnitOfWork)Session;
                    uow.CommitChanges();
                }
            } catch { }
            // The queue is emptied whether or not the commit succeeded, so a later save does not
            // write the same entries again.
            changes.Clear();
        }
        /// <summary>
        /// Chooses Insert while the session still reports the object as new, otherwise Update, and
        /// then writes the audit for whatever OnChanged has queued.
        /// </summary>
        protected override void OnSaved() {
            base.OnSaved();
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }

        /// <summary>
        /// One queued modification. PrevValue and Value hold ToString text for plain properties;
        /// OldByte and NewByte hold serialized bytes for the properties that OnChanged handles by
        /// serialization.
        /// </summary>
        private struct Change {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }
        /// <summary>
        /// Per-instance queue shared by OnChanged, OnDeleting and UpdateAudit. It lives only in
        /// memory and is cleared each time UpdateAudit runs.
        /// </summary>
        private List<Change> changes = new List<Change>();
        /// <summary>
        /// Uses structural equality, so the result is true when both arrays have the same length
        /// and the same elements in order, and also when both are null.
        /// </summary>
        private static bool ByteArrayCompare(byte[] a1, byte[] a2) {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// Records property changes of an already stored object so the next save can audit them.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue) {
            base.OnChanged(propertyName, oldValue, newValue);
            // A new object queues nothing, because every value it holds is new and there is no
            // stored previous value to compare with.
            if (Session.IsNewObject(this)) return;
            // XPO's optimistic-lock field changes on each save, so any property whose name
            // contains it is excluded from the audit.
            if (propertyName.Contains("OptimisticLock")) return;

            // The names are matched by substring. "ProductIcon" therefore also matches
            // "ProductIconForHeader", which makes the last test always covered by the one before
            // it.
            if ((propertyName.Contains("paymentMethods")) ||
                (propertyName.Contains("additionalPriceInformation")) ||
                 (propertyName.Contains("languageItems") || (propertyName.Contains("ProductIcon")) ||
                (propertyName.Contains("ProductIconForHeader"))
                )
                ) {
                // Without an old value nothing is queued for these properties. For example, giving
                // an icon to a product that had none leaves no audit entry.
                if (oldValue == null) return;
                byte[] byteA = this.ObjectToByteArray(oldValue);
                byte[] byteB = this.ObjectToByteArray(newValue);

                // The two image properties are always queued once they have an old value, with no
                // byte comparison; the empty branch only skips the check.
                if ((propertyName.Contains("ProductIcon")) ||
                    (propertyName.Contains("ProductIconForHeader"))) {

                } else {
                    // Counts the positions in byteA whose byte differs from byteB at the same
                    // index. If every compared byte matches, the count is 0 and the change is
                    // treated as a no-op.
                    int different = byteA.Where((x, i) => x != byteB[i]).Count();
                    if (different == 0) return;
                }
                Change c = new Change();
                c.PropertyName = propertyName;
                // The values are serialized again here rather than reusing byteA and byteB; a null
                // value is stored as a null array.
                c.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                c.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(c);
                return;
            }
            // Every other property is stored as text. For example, changing Cost from 10 to 12.5
            // queues PrevValue "10" and Value "12.5", and a null value is written as the marker
            // "<NULL>".
            Change d = new Change();
            d.PropertyName = propertyName;
            d.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
            d.Value = newValue == null ? "<NULL>" : newValue.ToString();
            changes.Add(d);
        }

        /// <summary>
        /// Serializes a value with BinaryFormatter and returns the bytes. It returns null when the
        /// input is null or when serialization throws, for example for a type that is not marked
        /// serializable.
        /// </summary>
        private byte[] ObjectToByteArray(object obj) {
            if (obj == null)
                return null;
            try {
                BinaryFormatter bf = new BinaryFormatter();
                using (var ms = new MemoryStream()) {
                    ms.Position = 0;
                    bf.Serialize(ms, obj);
                    return ms.ToArray();
                }
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Records the deletion for replication with status geloescht, passing the current Session,
        /// and then queues a pseudo-change on the key property before writing the audit right away.
        /// </summary>
        protected override void OnDeleting() {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblProducts, replikationsStatus.repStatus.geloescht, ID.ToString(), Session);
            base.OnDeleting();

            Change c = new Change();
            c.PropertyName = ClassInfo.KeyProperty.Name;
            // The key value is read here, while the object is still attached to its session, and
            // is stored as the old value with "<DELETED>" as the new value.
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";
            changes.Add(c);
            // Unlike saves, the deletion is audited at once with Action.Delete rather than waiting
            // for OnSaved.
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Writes a replication entry before XPO persists the object: status neu for an object the
        /// session still sees as new, bearbeitet for an existing one.
        /// </summary>
        protected override void OnSaving() {
            if (Session.IsNewObject(this)) {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblProducts, replikationsStatus.repStatus.neu, ID.ToString());
            } else {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblProducts, replikationsStatus.repStatus.bearbeitet, ID.ToString());
            }
            base.OnSaving();
        }

        /// <summary>
        /// Size(-1) asks XPO for an unlimited-length column, the same form used by the other
        /// Size(-1) properties below.
        /// </summary>
        [Size(-1)]
        public string ChannelID {
            get {
                return this.channelID;
            }
            set {
                base.SetPropertyValue(nameof(this.ChannelID), ref this.channelID, value);
            }
        }

        /// <summary>
        /// Marks ID as the primary key with XPO's auto-generate flag set; AfterConstruction also
        /// assigns a value when a new instance is created.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        public Guid ID {
            get {
                return this.iD;
            }
            set {
                base.SetPropertyValue<Guid>(nameof(this.ID), ref this.iD, value);
            }
        }
        /// <summary>
        /// The German DisplayName values are the captions that property-bound UI components show.
        /// Size(500) caps the column at 500 characters.
        /// </summary>
        [System.ComponentModel.DisplayName("Produktname"), Size(500)]
        public string ProductName {
            get {
                return this.productName;
            }
            set {
                base.SetPropertyValue(nameof(this.ProductName), ref this.productName, value);
            }
        }
        [System.ComponentModel.DisplayName("Produktbeschreibung"), Size(-1)]
        public string ProductDescription {
            get {
                return this.productDescription;
            }
            set {
                base.SetPropertyValue(nameof(this.ProductDescription), ref this.productDescription, value);
            }
        }
        public bool Available {
            get {
                return this.available;
            }
            set {
                base.SetPropertyValue(nameof(this.Available), ref this.available, value);
            }
        }
        [System.ComponentModel.DisplayName("Aktuelles Inventar")]
        public decimal CurrentInventory {
            get {
                return this.currentInventory;
            }
            set {
                base.SetPropertyValue(nameof(this.CurrentInventory), ref this.currentInventory, value);
            }
        }
        [System.ComponentModel.DisplayName("")]
        public decimal Backorder {
            get {
                return this.backorder;
            }
            set {
                base.SetPropertyValue(nameof(this.Backorder), ref this.backorder, value);
            }
        }
        [System.ComponentModel.DisplayName("Kosten")]
        public decimal Cost {
            get {
                return this.cost;
            }
            set {
                base.SetPropertyValue(nameof(this.Cost), ref this.cost, value);
            }
        }
        [System.ComponentModel.DisplayName("Verkaufspreis")]
        public decimal SalesPrice {
            get {
                return this.salesPrice;
            }
            set {
                base.SetPropertyValue(nameof(this.SalesPrice), ref this.salesPrice, value);
            }
        }
        [System.ComponentModel.DisplayName("Endverbraucherpreis")]
        public decimal RetailPrice {
            get {
                return this.retailPrice;
            }
            set {
                base.SetPropertyValue(nameof(this.RetailPrice), ref this.retailPrice, value);
            }
        }
        [System.ComponentModel.DisplayName("Mehrwertsteuer")]
        public decimal VAT {
            get {
                return this.vAT;
            }
            set {
                base.SetPropertyValue(nameof(this.VAT), ref this.vAT, value);
            }
        }
        [System.ComponentModel.DisplayName("Kategorien"), Size(500)]
        public string Categories {
            get {
                return this.categories;
            }
            set {
                base.SetPropertyValue(nameof(this.Categories), ref this.categories, value);
            }
        }
        [System.ComponentModel.DisplayName("Ist Web Ressource")]
        public bool IsWebRessource {
            get {
                return this.isWebRessource;
            }
            set {
                base.SetPropertyValue(nameof(this.IsWebRessource), ref this.isWebRessource, value);
            }
        }
        [System.ComponentModel.DisplayName("Link zur Ressource"), Size(-1)]
        public string LinkToRessource {
            get {
                return this.linkToResource;
            }
            set {
                base.SetPropertyValue(nameof(this.LinkToRessource), ref this.linkToResource, value);
            }
        }
        [System.ComponentModel.DisplayName("Link zur Vorschauressource"), Size(-1)]
        public string LinkToPreviewRessource {
            get {
                return this.linkToPreviewRessource;
            }
            set {
                base.SetPropertyValue(nameof(this.LinkToPreviewRessource), ref this.linkToPreviewRessource, value);
            }
        }
        [Size(-1)]
        public string Tag {
            get {
                return this.tag;
            }
            set {
                base.SetPropertyValue(nameof(this.Tag), ref this.tag, value);
            }
        }
        [System.ComponentModel.DisplayName("Zeige als Einzelprodukt")]
        public bool ShowAsSingleProductForWarehouse {
            get {
                return this.showAsSingleProductForWarehouse;
            }
            set {
                base.SetPropertyValue(nameof(this.ShowAsSingleProductForWarehouse), ref this.showAsSingleProductForWarehouse, value);
            }
        }
        [System.ComponentModel.DisplayName("Metadescription"), Size(250)]
        public string MetaDescription {
            get {
                return this.metaDescription;
            }
            set {
                base.SetPropertyValue(nameof(this.MetaDescription), ref this.metaDescription, value);
            }
        }

        [System.ComponentModel.DisplayName("Erstelldatum")]
        public System.DateTime CreateDate {
            get {
                return this.createDate;
            }
            set {
                base.SetPropertyValue(nameof(this.CreateDate), ref this.createDate, value);
            }
        }
        /// <summary>
        /// Nullable, so a product can be stored with no expiry date, whereas CreateDate always
        /// holds a DateTime value.
        /// </summary>
        [System.ComponentModel.DisplayName("Ablaufdatum")]
        public System.DateTime? ExpiredDate {
            get {
                return this.expiredDate;
            }
            set {
                base.SetPropertyValue(nameof(this.ExpiredDate), ref this.expiredDate, value);
            }
        }
        [System.ComponentModel.DisplayName("Echtheitsprüfung wird benötigt")]
        public bool IsAuthenticationNeeded {
            get {
                return this.isAuthenticationNeeded;
            }
            set {
                base.SetPropertyValue(nameof(this.IsAuthenticationNeeded), ref this.isAuthenticationNeeded, value);
            }
        }
        [System.ComponentModel.DisplayName("Beschreibung 1"), Size(500)]
        public string DescriptionOne {
            get {
                return this.descriptionOne;
            }
            set {
                base.SetPropertyValue(nameof(this.DescriptionOne), ref this.descriptionOne, value);
            }
        }
        [System.ComponentModel.DisplayName("Beschreibung 2"), Size(500)]
        public string DescriptionTwo {
            get {
                return this.descriptionTwo;
            }
            set {
                base.SetPropertyValue(nameof(this.DescriptionTwo), ref this.descriptionTwo, value);
            }
        }

        [Size(-1)]
        public string ChannelSet {
            get {
                return this.channelSet;
            }
            set {
                base.SetPropertyValue(nameof(this.ChannelSet), ref this.channelSet, value);
            }
        }

        [System.ComponentModel.DisplayName("Kurs Produkt Hinweise"), Size(-1)]
        public string CourseProductsAdvices {
            get {
                return this.courseProductsAdvices;
            }
            set {
                base.SetPropertyValue(nameof(this.CourseProductsAdvices), ref this.courseProductsAdvices, value);
            }
        }
        [System.ComponentModel.DisplayName("Webressourcen Hinweise"), Size(-1)]
        public string WebResourcesAdvices {
            get {
                return this.webResourcesAdvices;
            }
            set {
                base.SetPropertyValue(nameof(this.WebResourcesAdvices), ref this.webResourcesAdvices, value);
            }
        }
        [System.ComponentModel.DisplayName("Multiselect Items 1"), Size(800)]
        public string multiSelectableItemsPrimary {
            get {
                return _multiSelectableItemsPrimary;
            }
            set {
                base.SetPropertyValue(nameof(this.multiSelectableItemsPrimary), ref _multiSelectableItemsPrimary, value);
            }
        }
        [System.ComponentModel.DisplayName("Multiselect Items 2"), Size(800)]
        public string multiSelectableItemsSecondary {
            get {
                return _multiSelectableItemsSecondary;
            }
            set {
                base.SetPropertyValue(nameof(this.multiSelectableItemsSecondary), ref _multiSelectableItemsSecondary, value);
            }
        }
        [System.ComponentModel.DisplayName("Multiselect Items 3"), Size(800)]
        public string multiSelectableItemsTertiary {
            get {
                return _multiSelectableItemsTertiary;
            }
            set {
                base.SetPropertyValue(nameof(this.multiSelectableItemsTertiary), ref _multiSelectableItemsTertiary, value);
            }
        }

        [System.ComponentModel.DisplayName("Multiselect Items 4"), Size(800)]
        public string multiSelectableItemsQuaternary {
            get {
                return _multiSelectableItemsQuaternary;
            }
            set {
                base.SetPropertyValue(nameof(this.multiSelectableItemsQuaternary), ref _multiSelectableItemsQuaternary, value);
            }
        }
        /// <summary>
        /// The change notification uses the literal "Zielgruppen", so the string must stay equal to
        /// the property name for OnChanged to report the right member.
        /// </summary>
        [System.ComponentModel.DisplayName("Zielgruppen"), Size(-1)]
        public string Zielgruppen {
            get {
                return this.fZielgruppen;
            }
            set {
                base.SetPropertyValue<string>("Zielgruppen", ref this.fZielgruppen, value);
            }
        }

        /// <summary>
        /// Splits Zielgruppen on ';' into a list. The result always holds at least one element.
        /// </summary>
        public List<string> getZielgruppenList() {
            char[] delimiter = { ';' };
            List<string> rv = new List<string>();
            // A null or empty value gives a list with a single empty string rather than an empty
            // list.
            if (string.IsNullOrEmpty(this.Zielgruppen)) {
                rv.Add(String.Empty);
                return rv;
            }
            try {
                // Empty segments are kept. For example, "A;B;" yields "A", "B" and "".
                foreach (string item in this.Zielgruppen.Split(delimiter)) {
                    rv.Add(item);
                }
            } catch {
                rv.Add(String.Empty);
            }
            return rv;
        }

        /// <summary>
        /// ImageValueConverter stores the Image as binary data in the database. The literal
        /// "ProductIcon" in the setter is also one of the names that OnChanged serializes for the
        /// audit.
        /// </summary>
        [DevExpress.Xpo.ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter)), System.ComponentModel.DisplayName("Produkt Icon")]
        public Image ProductIcon {
            get {
                return this.fTarifIcon;
            }
            set {
                base.SetPropertyValue<Image>("ProductIcon", ref this.fTarifIcon, value);
            }
        }

        /// <summary>
        /// Not persisted; the bytes are produced through streamHelper.imageToByteArray on every
        /// read, and the value is null when no icon is set.
        /// </summary>
        [DevExpress.Xpo.NonPersistent]
        public byte[] TarifIconByte {
            get {
                if (this.ProductIcon != null)
                    return streamHelper.imageToByteArray(this.ProductIcon);
                return null;
            }
        }

        /// <summary>
        /// Same as TarifIconByte but converted through streamHelper.imageToPngByteArray; null when
        /// no icon is set.
        /// </summary>
        [DevExpress.Xpo.NonPersistent]
        public byte[] TarifIconBytePng {
            get {
                if (this.ProductIcon != null)
                    return streamHelper.imageToPngByteArray(this.ProductIcon);
                return null;
            }
        }

        /// <summary>
        /// Persisted like ProductIcon through ImageValueConverter. Its changes are audited as
        /// serialized bytes, because its name contains "ProductIcon".
        /// </summary>
        [DevExpress.Xpo.ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image ProductIconForHeader {
            get {
                return this._TarifIconIconForHeader;
            }
            set {
                base.SetPropertyValue<Image>("ProductIconForHeader", ref this._TarifIconIconForHeader, value);
            }
        }

        [Size(200)]
        public string InternalShortCode {
            get {
                return this.internalShortCode;
            }
            set {
                base.SetPropertyValue(nameof(this.InternalShortCode), ref this.internalShortCode, value);
            }
        }
        [Size(100)]
        public string VideoLength {
            get {
                return this.videoLength;
            }
            set {
                base.SetPropertyValue(nameof(this.VideoLength), ref this.videoLength, value);
            }
        }
        [Size(800)]
        public string CourseleadersRepGuids {
            get {
                return this.courseleadersRepGuids;
            }
            set {
                base.SetPropertyValue(nameof(this.CourseleadersRepGuids), ref this.courseleadersRepGuids, value);
            }
        }
        [Size(-1)]
        public string TextBaustein1 {
            get {
                return this.textBaustein1;
            }
            set {
                base.SetPropertyValue(nameof(this.TextBaustein1), ref this.textBaustein1, value);
            }
        }
        [Size(-1)]
        public string TextBaustein2 {
            get {
                return this.textBaustein2;
            }
            set {
                base.SetPropertyValue(nameof(this.TextBaustein2), ref this.textBaustein2, value);
            }
        }
        [Size(-1)]
        public string TextBaustein3 {
            get {
                return this.textBaustein3;
            }
            set {
                base.SetPropertyValue(nameof(this.TextBaustein3), ref this.textBaustein3, value);
            }
        }
        [Size(-1)]
        public string TextBaustein4 {
            get {
                return this.textBaustein4;
            }
            set {
                base.SetPropertyValue(nameof(this.TextBaustein4), ref this.textBaustein4, value);
            }
        }

        public System.DateTime ProductIsAvailableFrom {
            get {
                return this.productIsAvailableFrom;
            }
            set {
                base.SetPropertyValue(nameof(this.ProductIsAvailableFrom), ref this.productIsAvailableFrom, value);
            }
        }
        [Size(200)]
        public string Kursgruppe {
            get {
                return _Kursgruppe;
            }
            set {
                base.SetPropertyValue(nameof(this.Kursgruppe), ref _Kursgruppe, value);
            }
        }
        public string CourseCategory {
            get {
                return _CourseCategory;
            }
            set {
                base.SetPropertyValue<string>(nameof(CourseCategory), ref _CourseCategory, value);
            }
        }

        /// <summary>
        /// The gross price is defined as an XPO criteria expression, so it can also be used in
        /// queries. For example, SalesPrice 100 with VAT 19 gives 100 * (1 + 19/100) = 119.
        /// </summary>
        [PersistentAlias("[SalesPrice] * (1 + [VAT]/100)")]
        public decimal BruttoPreis {
            get {
                // EvaluateAlias computes the expression on the loaded object each time the
                // property is read; nothing is stored.
                return (decimal)EvaluateAlias("BruttoPreis");
            }
        }

        [System.ComponentModel.DisplayName("Preisinfo wird überschrieben")]
        public bool OverWritePriceInformation {
            get {
                return this.overWritePriceInformation;
            }
            set {
                base.SetPropertyValue(nameof(this.OverWritePriceInformation), ref this.overWritePriceInformation, value);
            }
        }

        [System.ComponentModel.DisplayName("Ist im Web sichtbar")]
        public bool IsWebVisible {
            get {
                return this.isWebVisible;
            }
            set {
                base.SetPropertyValue(nameof(this.IsWebVisible), ref this.isWebVisible, value);
            }
        }

        [System.ComponentModel.DisplayName("Multitarget URLs"), Size(-1)]
        public string MultiTargetUrls {
            get {
                return this.multiTargetUrls;
            }
            set {
                base.SetPropertyValue(nameof(this.MultiTargetUrls), ref this.multiTargetUrls, value);
            }
        }

        /// <summary>
        /// Returns only a query-string fragment, not a full URL, and an empty string when the
        /// product is not Available.
        /// </summary>
        public string WebResourseLinkWithAuthentication(string ContractIDRepGuid) {
            if (!this.Available)
                return string.Empty;
            // The validation code is escaped here and then escaped again on the next line. For
            // example, a '+' becomes "%2B" and then "%252B" in the returned text.
            string source = Uri.EscapeDataString(streamHelper.GetVideoValidationCode(validationSource.Product, ContractIDRepGuid, this.ID.ToString(), Session));
            return "?AuthCode=" + Uri.EscapeDataString(source);
        }

        [System.ComponentModel.DisplayName("Erlöskonto"), Size(100)]
        public string ErloesKonto {
            get {
                return this.erloesKonto;
            }
            set {
                base.SetPropertyValue(nameof(this.ErloesKonto), ref this.erloesKonto, value);
            }
        }
        [Size(-1)]
        public string ShortURLName {
            get {
                return this.shortURLName;
            }
            set {
                base.SetPropertyValue(nameof(this.ShortURLName), ref this.shortURLName, value);
            }
        }

        [System.ComponentModel.DisplayName("Kostenzentrale")]
        public int CostCentre {
            get {
                return this.costCentre;
            }
            set {
                base.SetPropertyValue(nameof(this.CostCentre), ref this.costCentre, value);
            }
        }

        [System.ComponentModel.DisplayName("Zertifikatstext als RTF Text"), Size(-1)]
        public string CertificateText {
            get {
                return this.certificateText;
            }
            set {
                base.SetPropertyValue(nameof(this.CertificateText), ref this.certificateText, value);
            }
        }

        [System.ComponentModel.DisplayName("Zusätzliche Preise pro Produkt"), Size(-1)]
        public string AdditionalPricesPerProduct {
            get {
                return this._addidionalPricesPerProduct;
            }
            set {
                base.SetPropertyValue(nameof(this.AdditionalPricesPerProduct), ref this._addidionalPricesPerProduct, value);
            }
        }

        public bool MoodleAssociatedProduct {
            get {
                return this.moodleAssociatedProduct;
            }
            set {
                base.SetPropertyValue(nameof(this.MoodleAssociatedProduct), ref this.moodleAssociatedProduct, value);
            }
        }
        public int MoodleProductID {
            get {
                return this.moodleProductID;
            }
            set {
                base.SetPropertyValue(nameof(this.MoodleProductID), ref this.moodleProductID, value);
            }
        }

        /// <summary>
        /// Stores the price list as indented JSON text. If serialization throws, the field is set
        /// to empty and the message is written to the console.
        /// </summary>
        public void SerializeAdditionalPricesPerProduct(AdditionalPricesPerProducts pricesList) {
            try {
                this.AdditionalPricesPerProduct = JsonConvert.SerializeObject(pricesList, Formatting.Indented);
            } catch (Exception ex) {
                this.AdditionalPricesPerProduct = string.Empty;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads the JSON written by SerializeAdditionalPricesPerProduct back into an object.
        /// </summary>
        public AdditionalPricesPerProducts GetAdditionalPricesPerProduct() {
            if (!string.IsNullOrEmpty(this.AdditionalPricesPerProduct)) {
                // Stored text that is only the JSON literal "null" is treated as unusable and
                // ignored.
                if (this.AdditionalPricesPerProduct.Trim() != "null") {
                    try {
                        return JsonConvert.DeserializeObject<AdditionalPricesPerProducts>(this.AdditionalPricesPerProduct);
                    } catch (Exception ex) {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            // An empty field, the literal "null", or a parse failure all yield a new, empty
            // AdditionalPricesPerProducts, so callers receive an object rather than null from
            // these paths.
            return new AdditionalPricesPerProducts();
        }

        [System.ComponentModel.DisplayName("Verschiedene Kurseinheiten - UE")]
        public string DifferentCourseUnits {
            get {
                return this._DifferentCourseUnits;
            }
            set {
                base.SetPropertyValue<string>(nameof(this.DifferentCourseUnits), ref this._DifferentCourseUnits, value);
            }
        }

        /// <summary>
        /// DevExpress.Xpo.Size(255) limits the column to 255 characters.
        /// </summary>
        [System.ComponentModel.DisplayName("Credit Points"), DevExpress.Xpo.Size(255)]
        public string creditPoints {
            get {
                return this._CreditPoints;
            }
            set {
                base.SetPropertyValue<string>(nameof(this.creditPoints), ref this._CreditPoints, value);
            }
        }

        private string certificateText;

        private int costCentre;

        private string erloesKonto;

        private string multiTargetUrls;

        private bool isWebVisible;

        private bool overWritePriceInformation;

        private string shortURLName;

        private string textBaustein4;

        private string textBaustein3;

        private string textBaustein2;

        private string textBaustein1;

        private DateTime productIsAvailableFrom;

        private string courseleadersRepGuids;

        private string videoLength;

        private string internalShortCode;

        private bool showAsSingleProductForWarehouse;

        /// <summary>
        /// Each instance starts with a fresh value from streamHelper.getGuid. When a record is
        /// loaded from the database, XPO replaces it with the stored value.
        /// </summary>
        private string channelID = streamHelper.getGuid();

        private string channelSet;

        /// <summary>
        /// Starts as an empty string, so a new product has a non-null description before one is
        /// set.
        /// </summary>
        private string productDescription = string.Empty;

        private string descriptionTwo;

        private string descriptionOne;

        private bool isAuthenticationNeeded;

        private DateTime? expiredDate;

        private DateTime createDate;

        private string metaDescription;

        private string tag;

        private string linkToPreviewRessource;

        private string linkToResource;

        private bool isWebRessource;

        private Guid iD;

        private string productName;

        private bool available;

        private decimal currentInventory;

        private decimal backorder;

        private decimal cost;

        private decimal salesPrice;

        private decimal retailPrice;

        private decimal vAT;

        private string categories;

        private string _multiSelectableItemsPrimary;

        private string _multiSelectableItemsSecondary;

        private string _multiSelectableItemsTertiary;

        private string _multiSelectableItemsQuaternary;

        private string fZielgruppen;

        private Image fTarifIcon;

        private Image _TarifIconIconForHeader;

        private string _Kursgruppe;
        private string _CourseCategory;

        private string courseProductsAdvices;

        private string webResourcesAdvices;

        private bool moodleAssociatedProduct;

        private int moodleProductID;

        private string _CreditPoints;

        private string _DifferentCourseUnits;
        /// <summary>
        /// Starts empty, so GetAdditionalPricesPerProduct returns a new empty list for a product
        /// that has never had prices serialized.
        /// </summary>
        private string _addidionalPricesPerProduct = string.Empty;
    }
}
