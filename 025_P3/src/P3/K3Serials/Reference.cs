namespace P3.K3Serials {
    
    // Client proxy and data contract of the serial service that checkKOSerial asks (generated-proxy style), written
    // from its caller P3_MainForm.checkKOSerial and the fields of the service's record K3NewSerialService.Serials.
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Serial", Namespace="http://schemas.datacontract.org/2004/07/K3Serials")]
    [System.SerializableAttribute()]
    public partial class Serial : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AbacusSerialKeyField;
        
        private int anzahlLizenzenField;
        
        private string CloudConnetionDataField;
        
        private string DatevSerialKeyField;
        
        private bool hasAbacusInterfaceField;
        
        private bool hasCashAccountBookField;
        
        private bool hasClientExtensionField;
        
        private bool hasClientExtensionForDifferentCompaniesField;
        
        private bool hasCloudDBField;
        
        private bool hasCourseleaderAccountingField;
        
        private bool hasCustomDataExtensionField;
        
        private bool hasDatevInterfaceField;
        
        private bool hasEntranceControlInterfaceField;
        
        private bool hasESRRightsField;
        
        private bool hasEWVInterfaceField;
        
        private bool hasExtendedMembershipAccessField;
        
        private bool hasLexwareInterfaceField;
        
        private bool hasLightVersionField;
        
        private bool hasMultilinugualInterfaceField;
        
        private bool hasOneWorkspaceLicenceField;
        
        private bool hasSEPARightsField;
        
        private bool hasStatisticRightsField;
        
        private bool hasSupportRightsField;
        
        private bool hasSurveyRightsField;
        
        private bool hasUpdateRightsField;
        
        private bool hasVoucherModuleField;
        
        private bool hasWebshopField;
        
        private bool hatKursleiterModulField;
        
        private string KundennameField;
        
        private string KundenSerialField;
        
        private string LexwareSerialKeyField;
        
        private bool oldCustomerVersionField;
        
        private string specialUpdatePathField;
        
        private System.DateTime validUntilField;
        
        private int VertriebDurchField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AbacusSerialKey {
            get { return this.AbacusSerialKeyField; }
            set { this.AbacusSerialKeyField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int anzahlLizenzen {
            get { return this.anzahlLizenzenField; }
            set { this.anzahlLizenzenField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CloudConnetionData {
            get { return this.CloudConnetionDataField; }
            set { this.CloudConnetionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatevSerialKey {
            get { return this.DatevSerialKeyField; }
            set { this.DatevSerialKeyField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasAbacusInterface {
            get { return this.hasAbacusInterfaceField; }
            set { this.hasAbacusInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasCashAccountBook {
            get { return this.hasCashAccountBookField; }
            set { this.hasCashAccountBookField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasClientExtension {
            get { return this.hasClientExtensionField; }
            set { this.hasClientExtensionField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasClientExtensionForDifferentCompanies {
            get { return this.hasClientExtensionForDifferentCompaniesField; }
            set { this.hasClientExtensionForDifferentCompaniesField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasCloudDB {
            get { return this.hasCloudDBField; }
            set { this.hasCloudDBField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasCourseleaderAccounting {
            get { return this.hasCourseleaderAccountingField; }
            set { this.hasCourseleaderAccountingField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasCustomDataExtension {
            get { return this.hasCustomDataExtensionField; }
            set { this.hasCustomDataExtensionField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasDatevInterface {
            get { return this.hasDatevInterfaceField; }
            set { this.hasDatevInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasEntranceControlInterface {
            get { return this.hasEntranceControlInterfaceField; }
            set { this.hasEntranceControlInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasESRRights {
            get { return this.hasESRRightsField; }
            set { this.hasESRRightsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasEWVInterface {
            get { return this.hasEWVInterfaceField; }
            set { this.hasEWVInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasExtendedMembershipAccess {
            get { return this.hasExtendedMembershipAccessField; }
            set { this.hasExtendedMembershipAccessField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasLexwareInterface {
            get { return this.hasLexwareInterfaceField; }
            set { this.hasLexwareInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasLightVersion {
            get { return this.hasLightVersionField; }
            set { this.hasLightVersionField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasMultilinugualInterface {
            get { return this.hasMultilinugualInterfaceField; }
            set { this.hasMultilinugualInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasOneWorkspaceLicence {
            get { return this.hasOneWorkspaceLicenceField; }
            set { this.hasOneWorkspaceLicenceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasSEPARights {
            get { return this.hasSEPARightsField; }
            set { this.hasSEPARightsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasStatisticRights {
            get { return this.hasStatisticRightsField; }
            set { this.hasStatisticRightsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasSupportRights {
            get { return this.hasSupportRightsField; }
            set { this.hasSupportRightsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasSurveyRights {
            get { return this.hasSurveyRightsField; }
            set { this.hasSurveyRightsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasUpdateRights {
            get { return this.hasUpdateRightsField; }
            set { this.hasUpdateRightsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasVoucherModule {
            get { return this.hasVoucherModuleField; }
            set { this.hasVoucherModuleField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasWebshop {
            get { return this.hasWebshopField; }
            set { this.hasWebshopField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hatKursleiterModul {
            get { return this.hatKursleiterModulField; }
            set { this.hatKursleiterModulField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kundenname {
            get { return this.KundennameField; }
            set { this.KundennameField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KundenSerial {
            get { return this.KundenSerialField; }
            set { this.KundenSerialField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LexwareSerialKey {
            get { return this.LexwareSerialKeyField; }
            set { this.LexwareSerialKeyField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool oldCustomerVersion {
            get { return this.oldCustomerVersionField; }
            set { this.oldCustomerVersionField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string specialUpdatePath {
            get { return this.specialUpdatePathField; }
            set { this.specialUpdatePathField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime validUntil {
            get { return this.validUntilField; }
            set { this.validUntilField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VertriebDurch {
            get { return this.VertriebDurchField; }
            set { this.VertriebDurchField = value; }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="K3Serials.K3Serials")]
    public interface K3Serials {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/ValidateKundenSerial", ReplyAction="http://tempuri.org/K3Serials/ValidateKundenSerialResponse")]
        P3.K3Serials.Serial ValidateKundenSerial(string KundenSerial);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class K3SerialsClient : System.ServiceModel.ClientBase<P3.K3Serials.K3Serials>, P3.K3Serials.K3Serials {
        
        public K3SerialsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public P3.K3Serials.Serial ValidateKundenSerial(string KundenSerial) {
            return base.Channel.ValidateKundenSerial(KundenSerial);
        }
    }
}
