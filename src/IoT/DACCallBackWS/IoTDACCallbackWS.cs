namespace IoT.DACCallBackWS {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="callbackDACwsdlBinding", Namespace="urn:callbackDACwsdl")]
    public class callbackDACwsdl : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DACcallbackOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public callbackDACwsdl() {
            this.Url = "http://127.0.0.1/";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            request.KeepAlive = false;
            request.ProtocolVersion = System.Net.HttpVersion.Version10;
            return request;
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event DACcallbackCompletedEventHandler DACcallbackCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:callbackDACwsdl2#updateDevice", RequestNamespace="urn:callbackDACwsdl2", ResponseNamespace="urn:callbackDACwsdl2")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string DACcallback(string action, string data) {
            object[] results = this.Invoke("DACcallback", new object[] {
                        action,
                        data});
            return ((string)(results[0]));
        }
        
        public void DACcallbackAsync(string action, string data) {
            this.DACcallbackAsync(action, data, null);
        }
        
        public void DACcallbackAsync(string action, string data, object userState) {
            if ((this.DACcallbackOperationCompleted == null)) {
                this.DACcallbackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDACcallbackOperationCompleted);
            }
            this.InvokeAsync("DACcallback", new object[] {
                        action,
                        data}, this.DACcallbackOperationCompleted, userState);
        }
        
        private void OnDACcallbackOperationCompleted(object arg) {
            if ((this.DACcallbackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DACcallbackCompleted(this, new DACcallbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DACcallbackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal DACcallbackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
