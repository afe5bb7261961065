namespace NetworkManager.NetworkManager20ServiceReference {
    // Service-reference contract of the Network Manager 2.0 SOAP service, with the message and data
    // classes NetworkManagerPortTypeClient uses. The client endpoint is in the configuration.
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://network.linksmart.eu", ConfigurationName="NetworkManager20ServiceReference.NetworkManagerPortType")]
    public interface NetworkManagerPortType {
        
        /// <summary>
        /// An empty Action sends no SOAP action value, and ReplyAction "*" accepts a reply whatever
        /// action it carries; every operation in this contract uses the same pair.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        getServiceByPIDResponse getServiceByPID(getServiceByPID request);
        
        /// <summary>
        /// The VirtualAddress to remove travels as Body.arg0, and the bool answer comes back in
        /// Body.@return.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        removeServiceResponse removeService(removeService request);
        
        /// <summary>
        /// getVirtualAddressBody declares no members, so the request is only an empty
        /// getVirtualAddress element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        getVirtualAddressResponse getVirtualAddress(getVirtualAddress request);
        
        /// <summary>
        /// Sends a Part array and two strings as arg0 to arg2 and gets a Registration back in
        /// Body.@return, which stays null when the reply has no such element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        registerServiceResponse registerService(registerService request);
        
        /// <summary>
        /// No message contract here: the result is read from the reply element named return
        /// directly into a Registration array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Registration[] getServiceByDescription(string arg0);
        
        /// <summary>
        /// The request carries two addresses, a byte array and a flag; the reply's NMResponse
        /// declares no members.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        sendDataResponse sendData(sendData request);
        
        /// <summary>
        /// Like getVirtualAddress this sends an empty body, and a VirtualAddress comes back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        getServiceResponse getService(getService request);
        
        /// <summary>
        /// This and getServiceByAttributes1 need distinct names because a WCF contract cannot hold
        /// two operations with the same name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Registration[] getServiceByAttributes(Part[] arg0);
        
        /// <summary>
        /// Takes the same Part array plus a long and two bools, all passed through as given.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Registration[] getServiceByAttributes1(Part[] arg0, long arg1, bool arg2, bool arg3);
        
        /// <summary>
        /// Takes one query string; matches come back as in getServiceByDescription.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Registration[] getServiceByQuery(string arg0);
        
        /// <summary>
        /// The reply's items are read from elements named string, as ArrayOfString declares.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        ArrayOfString getAvailableBackbones();
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Part", Namespace="http://network.linksmart.eu")]
    public partial class Part : object {
        
        /// <summary>
        /// Members without Order are serialized alphabetically, so key is written before value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string key { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string value { get; set; }
    }
    
    // The code reads no member of NMResponse, so none is declared.
    [System.Runtime.Serialization.DataContractAttribute(Name="NMResponse", Namespace="http://network.linksmart.eu")]
    public partial class NMResponse : object {
    }
    
    /// <summary>
    /// CollectionDataContract names the outer element ArrayOfString and each item string, while
    /// deriving from List&lt;string&gt; lets callers read the items with ordinary list methods.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://network.linksmart.eu", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getServiceByPID {
        /// <summary>
        /// With IsWrapped=false no wrapper is added, so this member's Name and Namespace alone
        /// produce the getServiceByPID element, and getServiceByPIDBody supplies its children;
        /// every request and response class below follows this pattern.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getServiceByPID", Namespace="http://network.linksmart.eu", Order=0)]
        public getServiceByPIDBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class getServiceByPIDBody {
        /// <summary>
        /// EmitDefaultValue=false leaves a null arg0 out of the message instead of sending it as a
        /// nil element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string arg0;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getServiceByPIDResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getServiceByPIDResponse", Namespace="http://network.linksmart.eu", Order=0)]
        public getServiceByPIDResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class getServiceByPIDResponseBody {
        /// <summary>
        /// A reply without a return element leaves this null, so check it before use.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Registration @return;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeService {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="removeService", Namespace="http://network.linksmart.eu", Order=0)]
        public removeServiceBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class removeServiceBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public VirtualAddress arg0;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeServiceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="removeServiceResponse", Namespace="http://network.linksmart.eu", Order=0)]
        public removeServiceResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class removeServiceResponseBody {
        /// <summary>
        /// Unlike the reference members, this bool has no EmitDefaultValue=false, so a false result
        /// is still written as an element; a missing element reads as false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool @return;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVirtualAddress {
        /// <summary>
        /// Only the wrapper element is sent, because its body class is empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getVirtualAddress", Namespace="http://network.linksmart.eu", Order=0)]
        public getVirtualAddressBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class getVirtualAddressBody {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVirtualAddressResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getVirtualAddressResponse", Namespace="http://network.linksmart.eu", Order=0)]
        public getVirtualAddressResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class getVirtualAddressResponseBody {
        /// <summary>
        /// Null when the reply omits the return element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public VirtualAddress @return;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class registerService {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="registerService", Namespace="http://network.linksmart.eu", Order=0)]
        public registerServiceBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class registerServiceBody {
        /// <summary>
        /// Order fixes the element sequence arg0, arg1, arg2 to match the positions of
        /// registerService's arguments.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Part[] arg0;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string arg1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string arg2;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class registerServiceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="registerServiceResponse", Namespace="http://network.linksmart.eu", Order=0)]
        public registerServiceResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class registerServiceResponseBody {
        /// <summary>
        /// Holds the Registration the service returns for this request; null when the reply omits
        /// it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Registration @return;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendData {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendData", Namespace="http://network.linksmart.eu", Order=0)]
        public sendDataBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class sendDataBody {
        /// <summary>
        /// Two VirtualAddress values come first, then the payload bytes, which the serializer
        /// writes as base64 text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public VirtualAddress arg0;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public VirtualAddress arg1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] arg2;
        
        /// <summary>
        /// arg3 is always sent, false included, because it lacks EmitDefaultValue=false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool arg3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendDataResponse", Namespace="http://network.linksmart.eu", Order=0)]
        public sendDataResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class sendDataResponseBody {
        /// <summary>
        /// NMResponse declares no members, so any child elements of the returned object are skipped
        /// on reading, and only a null check shows whether it arrived.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public NMResponse @return;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getService {
        /// <summary>
        /// getServiceBody is empty, so this request sends no arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getService", Namespace="http://network.linksmart.eu", Order=0)]
        public getServiceBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class getServiceBody {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getServiceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getServiceResponse", Namespace="http://network.linksmart.eu", Order=0)]
        public getServiceResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://network.linksmart.eu")]
    public partial class getServiceResponseBody {
        /// <summary>
        /// The returned address; null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public VirtualAddress @return;
    }
}
