namespace NetworkManager.NetworkManager20ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class NetworkManagerPortTypeClient : System.ServiceModel.ClientBase<NetworkManagerPortType>, NetworkManagerPortType {

        public NetworkManagerPortTypeClient() {
        }
        
        public NetworkManagerPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NetworkManagerPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NetworkManagerPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NetworkManagerPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getServiceByPIDResponse NetworkManagerPortType.getServiceByPID(getServiceByPID request) {
            return base.Channel.getServiceByPID(request);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.Registration getServiceByPID(string arg0) {
            getServiceByPID inValue = new getServiceByPID();
            inValue.Body = new getServiceByPIDBody();
            inValue.Body.arg0 = arg0;
            getServiceByPIDResponse retVal = ((NetworkManagerPortType)(this)).getServiceByPID(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeServiceResponse NetworkManagerPortType.removeService(removeService request) {
            return base.Channel.removeService(request);
        }
        
        public bool removeService(NetworkManager.NetworkManager20ServiceReference.VirtualAddress arg0) {
            removeService inValue = new removeService();
            inValue.Body = new removeServiceBody();
            inValue.Body.arg0 = arg0;
            removeServiceResponse retVal = ((NetworkManagerPortType)(this)).removeService(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getVirtualAddressResponse NetworkManagerPortType.getVirtualAddress(getVirtualAddress request) {
            return base.Channel.getVirtualAddress(request);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.VirtualAddress getVirtualAddress() {
            getVirtualAddress inValue = new getVirtualAddress();
            inValue.Body = new getVirtualAddressBody();
            getVirtualAddressResponse retVal = ((NetworkManagerPortType)(this)).getVirtualAddress(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        registerServiceResponse NetworkManagerPortType.registerService(registerService request) {
            return base.Channel.registerService(request);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.Registration registerService(NetworkManager.NetworkManager20ServiceReference.Part[] arg0, string arg1, string arg2) {
            registerService inValue = new registerService();
            inValue.Body = new registerServiceBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            registerServiceResponse retVal = ((NetworkManagerPortType)(this)).registerService(inValue);
            return retVal.Body.@return;
        }
        
        public NetworkManager.NetworkManager20ServiceReference.Registration[] getServiceByDescription(string arg0) {
            return base.Channel.getServiceByDescription(arg0);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendDataResponse NetworkManagerPortType.sendData(sendData request) {
            return base.Channel.sendData(request);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.NMResponse sendData(NetworkManager.NetworkManager20ServiceReference.VirtualAddress arg0, NetworkManager.NetworkManager20ServiceReference.VirtualAddress arg1, byte[] arg2, bool arg3) {
            sendData inValue = new sendData();
            inValue.Body = new sendDataBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            sendDataResponse retVal = ((NetworkManagerPortType)(this)).sendData(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getServiceResponse NetworkManagerPortType.getService(getService request) {
            return base.Channel.getService(request);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.VirtualAddress getService() {
            getService inValue = new getService();
            inValue.Body = new getServiceBody();
            getServiceResponse retVal = ((NetworkManagerPortType)(this)).getService(inValue);
            return retVal.Body.@return;
        }
        
        public NetworkManager.NetworkManager20ServiceReference.Registration[] getServiceByAttributes(NetworkManager.NetworkManager20ServiceReference.Part[] arg0) {
            return base.Channel.getServiceByAttributes(arg0);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.Registration[] getServiceByAttributes1(NetworkManager.NetworkManager20ServiceReference.Part[] arg0, long arg1, bool arg2, bool arg3) {
            return base.Channel.getServiceByAttributes1(arg0, arg1, arg2, arg3);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.Registration[] getServiceByQuery(string arg0) {
            return base.Channel.getServiceByQuery(arg0);
        }
        
        public NetworkManager.NetworkManager20ServiceReference.ArrayOfString getAvailableBackbones() {
            return base.Channel.getAvailableBackbones();
        }
    }
}
