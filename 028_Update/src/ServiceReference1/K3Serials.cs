namespace Update.ServiceReference1 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.K3Serials")]
    public interface K3Serials {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/GetData", ReplyAction="http://tempuri.org/K3Serials/GetDataResponse")]
        string GetData(int value);

[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/GetDataUsingDataContract", ReplyAction="http://tempuri.org/K3Serials/GetDataUsingDataContractResponse")]
        CompositeType GetDataUsingDataContract(CompositeType composite);

[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/ValidateKundenSerial", ReplyAction="http://tempuri.org/K3Serials/ValidateKundenSerialResponse")]
        Serial ValidateKundenSerial(string KundenSerial);

[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/TrackUserDetails", ReplyAction="http://tempuri.org/K3Serials/TrackUserDetailsResponse")]
        bool TrackUserDetails(string KundenSerial, string IPAddress, string MacAddress, System.DateTime LoginTime, string UserName);

    }
}
