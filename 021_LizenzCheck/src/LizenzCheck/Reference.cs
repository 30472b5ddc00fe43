namespace LizenzCheck.LizenzCheck {
    
    // Client proxy and data contracts of the serial service K3Serials (generated-proxy style), written from
    // the contract in K3Serials.cs and its caller ServiceReference.BuchungsserverLizenzCheck.
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompositeType", Namespace="http://schemas.datacontract.org/2004/07/K3Serials")]
    [System.SerializableAttribute()]
    public partial class CompositeType : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool BoolValueField;
        
        private string StringValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BoolValue {
            get { return this.BoolValueField; }
            set { this.BoolValueField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StringValue {
            get { return this.StringValueField; }
            set { this.StringValueField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Serial", Namespace="http://schemas.datacontract.org/2004/07/K3Serials")]
    [System.SerializableAttribute()]
    public partial class Serial : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string KundenSerialField;
        
        private string KundennameField;
        
        private System.DateTime validUntilField;
        
        private bool hasCloudDBField;
        
        private bool hasDatevInterfaceField;
        
        private bool hasLexwareInterfaceField;
        
        private bool hasEWVInterfaceField;
        
        private bool hasVoucherModuleField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KundenSerial {
            get { return this.KundenSerialField; }
            set { this.KundenSerialField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kundenname {
            get { return this.KundennameField; }
            set { this.KundennameField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime validUntil {
            get { return this.validUntilField; }
            set { this.validUntilField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasCloudDB {
            get { return this.hasCloudDBField; }
            set { this.hasCloudDBField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasDatevInterface {
            get { return this.hasDatevInterfaceField; }
            set { this.hasDatevInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasLexwareInterface {
            get { return this.hasLexwareInterfaceField; }
            set { this.hasLexwareInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasEWVInterface {
            get { return this.hasEWVInterfaceField; }
            set { this.hasEWVInterfaceField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasVoucherModule {
            get { return this.hasVoucherModuleField; }
            set { this.hasVoucherModuleField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class K3SerialsClient : System.ServiceModel.ClientBase<LizenzCheck.K3Serials>, LizenzCheck.K3Serials {
        
        public K3SerialsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetData(int value) {
            return base.Channel.GetData(value);
        }
        
        public System.Threading.Tasks.Task<string> GetDataAsync(int value) {
            return base.Channel.GetDataAsync(value);
        }
        
        public LizenzCheck.CompositeType GetDataUsingDataContract(LizenzCheck.CompositeType composite) {
            return base.Channel.GetDataUsingDataContract(composite);
        }
        
        public System.Threading.Tasks.Task<LizenzCheck.CompositeType> GetDataUsingDataContractAsync(LizenzCheck.CompositeType composite) {
            return base.Channel.GetDataUsingDataContractAsync(composite);
        }
        
        public LizenzCheck.Serial ValidateKundenSerial(string KundenSerial) {
            return base.Channel.ValidateKundenSerial(KundenSerial);
        }
        
        public System.Threading.Tasks.Task<LizenzCheck.Serial> ValidateKundenSerialAsync(string KundenSerial) {
            return base.Channel.ValidateKundenSerialAsync(KundenSerial);
        }
        
        public bool TrackUserDetails(string KundenSerial, string IPAddress, string MacAddress, System.DateTime LoginTime, string UserName) {
            return base.Channel.TrackUserDetails(KundenSerial, IPAddress, MacAddress, LoginTime, UserName);
        }
        
        public System.Threading.Tasks.Task<bool> TrackUserDetailsAsync(string KundenSerial, string IPAddress, string MacAddress, System.DateTime LoginTime, string UserName) {
            return base.Channel.TrackUserDetailsAsync(KundenSerial, IPAddress, MacAddress, LoginTime, UserName);
        }
    }
}
