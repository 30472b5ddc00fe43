namespace Update.ServiceReference1 {
    
    // Client proxy and data contracts of the serial service K3Serials (generated-proxy style), written from
    // the contract in K3Serials.cs and its callers in Program.cs.
    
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
        
        private string specialUpdatePathField;
        
        private bool hasUpdateRightsField;
        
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
        public string specialUpdatePath {
            get { return this.specialUpdatePathField; }
            set { this.specialUpdatePathField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool hasUpdateRights {
            get { return this.hasUpdateRightsField; }
            set { this.hasUpdateRightsField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class K3SerialsClient : System.ServiceModel.ClientBase<Update.ServiceReference1.K3Serials>, Update.ServiceReference1.K3Serials {
        
        public K3SerialsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetData(int value) {
            return base.Channel.GetData(value);
        }
        
        public Update.ServiceReference1.CompositeType GetDataUsingDataContract(Update.ServiceReference1.CompositeType composite) {
            return base.Channel.GetDataUsingDataContract(composite);
        }
        
        public Update.ServiceReference1.Serial ValidateKundenSerial(string KundenSerial) {
            return base.Channel.ValidateKundenSerial(KundenSerial);
        }
        
        public bool TrackUserDetails(string KundenSerial, string IPAddress, string MacAddress, System.DateTime LoginTime, string UserName) {
            return base.Channel.TrackUserDetails(KundenSerial, IPAddress, MacAddress, LoginTime, UserName);
        }
    }
}
