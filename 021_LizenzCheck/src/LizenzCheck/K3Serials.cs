namespace LizenzCheck.LizenzCheck {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LizenzCheck.K3Serials")]
    public interface K3Serials {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/GetData", ReplyAction="http://tempuri.org/K3Serials/GetDataResponse")]
        string GetData(int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/GetData", ReplyAction="http://tempuri.org/K3Serials/GetDataResponse")]
        System.Threading.Tasks.Task<string> GetDataAsync(int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/GetDataUsingDataContract", ReplyAction="http://tempuri.org/K3Serials/GetDataUsingDataContractResponse")]
        LizenzCheck.CompositeType GetDataUsingDataContract(LizenzCheck.CompositeType composite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/GetDataUsingDataContract", ReplyAction="http://tempuri.org/K3Serials/GetDataUsingDataContractResponse")]
        System.Threading.Tasks.Task<LizenzCheck.CompositeType> GetDataUsingDataContractAsync(LizenzCheck.CompositeType composite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/ValidateKundenSerial", ReplyAction="http://tempuri.org/K3Serials/ValidateKundenSerialResponse")]
        LizenzCheck.Serial ValidateKundenSerial(string KundenSerial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/ValidateKundenSerial", ReplyAction="http://tempuri.org/K3Serials/ValidateKundenSerialResponse")]
        System.Threading.Tasks.Task<LizenzCheck.Serial> ValidateKundenSerialAsync(string KundenSerial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/TrackUserDetails", ReplyAction="http://tempuri.org/K3Serials/TrackUserDetailsResponse")]
        bool TrackUserDetails(string KundenSerial, string IPAddress, string MacAddress, System.DateTime LoginTime, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/K3Serials/TrackUserDetails", ReplyAction="http://tempuri.org/K3Serials/TrackUserDetailsResponse")]
        System.Threading.Tasks.Task<bool> TrackUserDetailsAsync(string KundenSerial, string IPAddress, string MacAddress, System.DateTime LoginTime, string UserName);
    }

}
