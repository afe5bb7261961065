/*
 * Calls the Network Manager 2.0 SOAP service over HTTP through SoapHttpClientProtocol, using the
 * XML-serializable Part, Registration and VirtualAddress classes as its arguments and results.
 * Each client method hands its arguments to Invoke. Invoke writes a document-literal request
 * wrapped in an element named after the operation, sends it synchronously to Url and returns the
 * reply's values, of which element 0 is the result. These classes are separate from the data
 * contracts of the same names in NetworkManager20ServiceReference, so values from one client
 * cannot be passed to the other.
 */
namespace NetworkManager.NetworkManager20WebReference {
    // Web-reference client of the Network Manager 2.0 SOAP service: the operations the code calls.
    // Its Url is the setting NetworkManager_NetworkManager20WebReference_NetworkManager.
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NetworkManagerServiceSoapBinding", Namespace="http://network.linksmart.eu")]
    public partial class NetworkManager : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The address is read from settings once, at construction; setting Url afterwards
        /// redirects later calls of this instance.
        /// </summary>
        public NetworkManager() {
            this.Url = global::NetworkManager.Properties.Settings.Default.NetworkManager_NetworkManager20WebReference_NetworkManager;
        }
        
        /// <summary>
        /// The empty SOAP action and the Wrapped style put the arguments as arg0, arg1 and arg2
        /// elements inside a registerService element in the service namespace, and each Part of
        /// arg0 becomes a Part child element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Registration registerService([System.Xml.Serialization.XmlArrayItemAttribute("Part")] Part[] arg0, string arg1, string arg2) {
            // Invoke blocks until the reply arrives and throws a SoapException when the service
            // answers with a fault; the array's order must match the method's parameters, since
            // values are mapped by position.
            object[] results = this.Invoke("registerService", new object[] {
                        arg0,
                        arg1,
                        arg2});
            // results[0] holds the value read from the reply's return element, and it is null when
            // that element is absent.
            return ((Registration)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public bool removeService(VirtualAddress arg0) {
            // Sends the address in the same wrapped form, as a single arg0 element.
            object[] results = this.Invoke("removeService", new object[] {
                        arg0});
            // The bool answer is unboxed from results[0].
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The return element holds one Registration child per entry, as XmlArrayItem declares.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Registration")]
        public Registration[] getServiceByDescription(string arg0) {
            object[] results = this.Invoke("getServiceByDescription", new object[] {
                        arg0});
            return ((Registration[])(results[0]));
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://network.linksmart.eu")]
    public partial class Part {
        
        private string keyField;
        
        private string valueField;
        
        public string key {
            get { return this.keyField; }
            set { this.keyField = value; }
        }
        
        public string value {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://network.linksmart.eu")]
    public partial class Registration {
        
        private Part[] attributesField;
        
        private string descriptionField;
        
        private VirtualAddress virtualAddressField;
        
        private string virtualAddressAsStringField;
        
        /// <summary>
        /// Serialized as a container element holding one Part child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Part")]
        public Part[] attributes {
            get { return this.attributesField; }
            set { this.attributesField = value; }
        }
        
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        
        public VirtualAddress virtualAddress {
            get { return this.virtualAddressField; }
            set { this.virtualAddressField = value; }
        }
        
        public string virtualAddressAsString {
            get { return this.virtualAddressAsStringField; }
            set { this.virtualAddressAsStringField = value; }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://network.linksmart.eu")]
    public partial class VirtualAddress {
        
        private byte[] bytesField;
        
        private long contextID1Field;
        
        private long contextID2Field;
        
        private long contextID3Field;
        
        private long deviceIDField;
        
        private int levelField;
        
        /// <summary>
        /// DataType base64Binary makes the bytes travel as base64 text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] bytes {
            get { return this.bytesField; }
            set { this.bytesField = value; }
        }
        
        public long contextID1 {
            get { return this.contextID1Field; }
            set { this.contextID1Field = value; }
        }
        
        public long contextID2 {
            get { return this.contextID2Field; }
            set { this.contextID2Field = value; }
        }
        
        public long contextID3 {
            get { return this.contextID3Field; }
            set { this.contextID3Field = value; }
        }
        
        public long deviceID {
            get { return this.deviceIDField; }
            set { this.deviceIDField = value; }
        }
        
        public int level {
            get { return this.levelField; }
            set { this.levelField = value; }
        }
    }
}
