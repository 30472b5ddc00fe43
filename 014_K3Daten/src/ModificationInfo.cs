using DevExpress.Xpo;

namespace K3Daten {
    public class ModificationInfo : XPCustomObject {
        byte[] oldBytes;
        public byte[] OldBytes { get { return oldBytes; } set { SetPropertyValue("OldBytes", ref oldBytes, value); } }
        byte[] newBytes;
        public byte[] NewBytes { get { return newBytes; } set { SetPropertyValue("NewBytes", ref newBytes, value); } }

        public ModificationInfo(Session session)
            : base(session) {
        }
        /// <summary>
        /// Binds the object to XPO's Session.DefaultSession as it is at construction time.
        /// </summary>
        public ModificationInfo() : base(DevExpress.Xpo.Session.DefaultSession) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        private int _ID;

        [Key(true)]
        public int ID {
            get { return _ID; }
            set { SetPropertyValue("ID", ref _ID, value); }
        }

        /// <summary>
        /// Reads or writes any mapped member by name through the class metadata, bypassing the
        /// typed properties. IndexerName exposes it as Property to other .NET languages.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Property")]
        public object this[string propertyName] {
            get { return this.ClassInfo.GetMember(propertyName).GetValue(this); }
            set { this.ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        string fPropertyName;
        public string PropertyName { get { return fPropertyName; } set { SetPropertyValue("PropertyName", ref fPropertyName, value); } }

        string fOldValue;
        /// <summary>
        /// Unlimited size lets long text values be stored without being cut to a fixed column
        /// length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string OldValue {
            get { return fOldValue; }
            set { SetPropertyValue("OldValue", ref fOldValue, value); }
        }
        string fNewValue;
        [Size(SizeAttribute.Unlimited)]
        public string NewValue {
            get { return fNewValue; }
            set { SetPropertyValue("NewValue", ref fNewValue, value); }
        }

        Audit fAudit;
        [Association("Audit-ModificationInfo")]
        public Audit Audit { get { return fAudit; } set { SetPropertyValue("Audit", ref fAudit, value); } }
    }
}
