/*
 * Persists a customer-specific price for a course pool entry: the pool (tblKursPool), the customer
 * (tblTeilnehmer), a price per lesson and a price per course. Saving records a replication entry
 * as new or edited and deleting records a removal, all under tblPricesPerCustomer and keyed by ID.
 * Unlike PoolReference in AgendaEditorKurspool, neither reference carries an Association
 * attribute.
 */
namespace K3Daten {
    using System;
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo.Metadata;
    using Newtonsoft.Json;


    public class PriceTablePerCustomer : XPCustomObject {
        public object this[string propertyName] {
            get {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        protected override void OnSaved() {
            if (Session.IsNewObject(this)) {
                streamHelper.setReplikationsEintraege(
                    replikationsStatus.propClass.tblPricesPerCustomer, 
                    replikationsStatus.repStatus.neu, 
                    ID.ToString(), null
                    );
            } else {
                streamHelper.setReplikationsEintraege(
                replikationsStatus.propClass.tblPricesPerCustomer,
                replikationsStatus.repStatus.bearbeitet,
                ID.ToString(), null
                );
            }
            base.OnSaved();
        }
        /// <summary>
        /// Passes this object's session, while OnSaved passes null, the same split as in
        /// AgendaEditorKurspool.
        /// </summary>
        protected override void OnDeleting() {
            streamHelper.setReplikationsEintraege(
                replikationsStatus.propClass.tblPricesPerCustomer,
                replikationsStatus.repStatus.geloescht,
                ID.ToString(), this.Session
                );
        }
        decimal pricePerCourse;
        decimal pricePerLesson;
        Guid iD;
        /// <summary>
        /// Key(true) lets XPO generate the Guid key.
        /// </summary>
        [Key(true)]
        public Guid ID {
            get { return iD; }
            set { SetPropertyValue("ID", ref iD, value); }
        }

        public tblKursPool PoolReference
        {
            get
            {
                return poolReference;
            }
            set
            {
                SetPropertyValue<tblKursPool>("PoolReference", ref poolReference, value);
            }
        }

        public tblTeilnehmer CustomerReference
        {
            get
            {
                return customerReference;
            }
            set
            {
                SetPropertyValue<tblTeilnehmer>("CustomerReference", ref customerReference, value);
            }
        }
        public decimal PricePerLesson
        {
            get => pricePerLesson;
            // nameof keeps the change-notification name in step with the property if the property
            // is renamed.
            set => SetPropertyValue(nameof(PricePerLesson), ref pricePerLesson, value);
        }
        public decimal PricePerCourse
        {
            get => pricePerCourse;
            set => SetPropertyValue(nameof(PricePerCourse), ref pricePerCourse, value);
        }
        /// <summary>
        /// Backing fields for the two references, declared after the properties that use them.
        /// </summary>
        tblKursPool poolReference;
        tblTeilnehmer customerReference;
        public PriceTablePerCustomer(Session session) : base(session) { }
        public PriceTablePerCustomer() : base(Session.DefaultSession) { }
        protected PriceTablePerCustomer(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
