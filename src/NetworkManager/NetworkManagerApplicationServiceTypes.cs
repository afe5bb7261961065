/*
 * Holds the result types and completion callbacks of the Network Manager 1.x client's asynchronous
 * operations. Operations with a return value pair a delegate with an AsyncCompletedEventArgs
 * subclass. That subclass keeps the reply's values in a private object array and exposes element
 * 0, cast to the operation's return type, as Result. Operations without a value use a delegate
 * over the plain AsyncCompletedEventArgs. Reading Result first calls RaiseExceptionIfNecessary, so
 * a handler should check Error and Cancelled before touching it. The result classes carry SoapType
 * attributes, which name their types for SOAP-encoded messages.
 */
namespace NetworkManager {
    // Types of the generated Network Manager 1.x client (NetworkManagerApplicationService): the
    // classes it returns and the delegates and event arguments of its ...Async operations.
    
    // The code reads no member of Vector, NMResponse or CryptoHIDResult, so none is declared.
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://xml.apache.org/xml-soap")]
    public partial class Vector {
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ws.network.IoT.eu.com")]
    public partial class NMResponse {
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ws.network.IoT.eu.com")]
    public partial class CryptoHIDResult {
    }

    /// <summary>
    /// A method with this signature can handle completion of openSession and read its string
    /// through e.Result.
    /// </summary>
    public delegate void openSessionCompletedEventHandler(object sender, openSessionCompletedEventArgs e);
    
    public partial class openSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The reply's values exactly as handed to the constructor; the array is kept by reference
        /// and only element 0 is ever read.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Being internal, this constructor can be called only inside this assembly; the base class
        /// stores exception, cancelled and userState, which later decide whether Result throws.
        /// </summary>
        internal openSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Throws instead of returning when the call failed or was cancelled:
        /// RaiseExceptionIfNecessary first throws a TargetInvocationException wrapping Error if
        /// there is one, else an InvalidOperationException if Cancelled is set.
        /// </summary>
        public string Result {
            get {
                // The check runs before the array is touched, so a failed call never reaches
                // results.
                this.RaiseExceptionIfNecessary();
                // The cast to string passes null through, so a reply without a value yields null;
                // a value of another type would throw InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// sendData completes with an NMResponse, a type with no declared members, so its Result shows
    /// only whether a response object came back.
    /// </summary>
    public delegate void sendDataCompletedEventHandler(object sender, sendDataCompletedEventArgs e);
    
    public partial class sendDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal sendDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Same check-then-cast pattern as openSession, with NMResponse as the target type.
        /// </summary>
        public NMResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NMResponse)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// receiveData completes with the same memberless NMResponse as sendData.
    /// </summary>
    public delegate void receiveDataCompletedEventHandler(object sender, receiveDataCompletedEventArgs e);
    
    public partial class receiveDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal receiveDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NMResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Null when the reply carried no response object.
                return ((NMResponse)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// closeSession returns nothing, so its handler gets the plain AsyncCompletedEventArgs: Error,
    /// Cancelled and UserState, with no Result.
    /// </summary>
    public delegate void closeSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// getSessionParameter completes with a string.
    /// </summary>
    public delegate void getSessionParameterCompletedEventHandler(object sender, getSessionParameterCompletedEventArgs e);
    
    public partial class getSessionParameterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSessionParameterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// When several calls were started with different user states, e.UserState tells their
        /// completions apart while Result gives each one's string.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Like closeSession, setSessionParameter completes without a value.
    /// </summary>
    public delegate void setSessionParameterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// synchronizeSessionsList completes with a Vector.
    /// </summary>
    public delegate void synchronizeSessionsListCompletedEventHandler(object sender, synchronizeSessionsListCompletedEventArgs e);
    
    public partial class synchronizeSessionsListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal synchronizeSessionsListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The Vector class declares no members, so this Result gives no access to the items of the
        /// returned list.
        /// </summary>
        public Vector Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Vector)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// addSessionRemoteClient completes without a value, so only Error, Cancelled and UserState are
    /// available.
    /// </summary>
    public delegate void addSessionRemoteClientCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// createHID completes with a string.
    /// </summary>
    public delegate void createHIDCompletedEventHandler(object sender, createHIDCompletedEventArgs e);
    
    public partial class createHIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createHIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Null when the reply carried no value.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Every operation name gets its own delegate and argument class, so createHID1 has a pair even
    /// though its Result is a string like createHID's.
    /// </summary>
    public delegate void createHID1CompletedEventHandler(object sender, createHID1CompletedEventArgs e);
    
    public partial class createHID1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createHID1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// createHIDwDesc completes with a string.
    /// </summary>
    public delegate void createHIDwDescCompletedEventHandler(object sender, createHIDwDescCompletedEventArgs e);
    
    public partial class createHIDwDescCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createHIDwDescCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// createHIDwDesc1 is a separate operation with its own pair, also returning a string.
    /// </summary>
    public delegate void createHIDwDesc1CompletedEventHandler(object sender, createHIDwDesc1CompletedEventArgs e);
    
    public partial class createHIDwDesc1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createHIDwDesc1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// renewHID completes with a string.
    /// </summary>
    public delegate void renewHIDCompletedEventHandler(object sender, renewHIDCompletedEventArgs e);
    
    public partial class renewHIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal renewHIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// renewHIDInfo completes with a string, through its own argument class.
    /// </summary>
    public delegate void renewHIDInfoCompletedEventHandler(object sender, renewHIDInfoCompletedEventArgs e);
    
    public partial class renewHIDInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal renewHIDInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// addContext completes with a string.
    /// </summary>
    public delegate void addContextCompletedEventHandler(object sender, addContextCompletedEventArgs e);
    
    public partial class addContextCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal addContextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getHostHIDs completes with a Vector; getHostHIDsAsString returns the same query's result as
    /// a string instead.
    /// </summary>
    public delegate void getHostHIDsCompletedEventHandler(object sender, getHostHIDsCompletedEventArgs e);
    
    public partial class getHostHIDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHostHIDsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// As with every Vector result here, the memberless class exposes no items.
        /// </summary>
        public Vector Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Vector)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// getHIDs completes with a Vector; its string form is getHIDsAsString.
    /// </summary>
    public delegate void getHIDsCompletedEventHandler(object sender, getHIDsCompletedEventArgs e);
    
    public partial class getHIDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHIDsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Vector Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Vector)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// getContextHIDs completes with a Vector; its string form is getContextHIDsAsString.
    /// </summary>
    public delegate void getContextHIDsCompletedEventHandler(object sender, getContextHIDsCompletedEventArgs e);
    
    public partial class getContextHIDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getContextHIDsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Vector Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Vector)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// getHIDsbyDescription completes with a Vector; its string form is
    /// getHIDsbyDescriptionAsString.
    /// </summary>
    public delegate void getHIDsbyDescriptionCompletedEventHandler(object sender, getHIDsbyDescriptionCompletedEventArgs e);
    
    public partial class getHIDsbyDescriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHIDsbyDescriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Vector Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Vector)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// removeHID completes without a value.
    /// </summary>
    public delegate void removeHIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// removeAllHID completes without a value either.
    /// </summary>
    public delegate void removeAllHIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// startNM completes with a string.
    /// </summary>
    public delegate void startNMCompletedEventHandler(object sender, startNMCompletedEventArgs e);
    
    public partial class startNMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal startNMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// stopNM completes with a string.
    /// </summary>
    public delegate void stopNMCompletedEventHandler(object sender, stopNMCompletedEventArgs e);
    
    public partial class stopNMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal stopNMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getHostHIDsAsString is the string-returning counterpart of getHostHIDs.
    /// </summary>
    public delegate void getHostHIDsAsStringCompletedEventHandler(object sender, getHostHIDsAsStringCompletedEventArgs e);
    
    public partial class getHostHIDsAsStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHostHIDsAsStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getHIDsAsString is the string-returning counterpart of getHIDs.
    /// </summary>
    public delegate void getHIDsAsStringCompletedEventHandler(object sender, getHIDsAsStringCompletedEventArgs e);
    
    public partial class getHIDsAsStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHIDsAsStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getContextHIDsAsString is the string-returning counterpart of getContextHIDs.
    /// </summary>
    public delegate void getContextHIDsAsStringCompletedEventHandler(object sender, getContextHIDsAsStringCompletedEventArgs e);
    
    public partial class getContextHIDsAsStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getContextHIDsAsStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getHIDsbyDescriptionAsString is the string-returning counterpart of getHIDsbyDescription.
    /// </summary>
    public delegate void getHIDsbyDescriptionAsStringCompletedEventHandler(object sender, getHIDsbyDescriptionAsStringCompletedEventArgs e);
    
    public partial class getHIDsbyDescriptionAsStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHIDsbyDescriptionAsStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getNMPosition completes with a string.
    /// </summary>
    public delegate void getNMPositionCompletedEventHandler(object sender, getNMPositionCompletedEventArgs e);
    
    public partial class getNMPositionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getNMPositionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getDescriptionbyHID completes with a string.
    /// </summary>
    public delegate void getDescriptionbyHIDCompletedEventHandler(object sender, getDescriptionbyHIDCompletedEventArgs e);
    
    public partial class getDescriptionbyHIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getDescriptionbyHIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getHostHIDsbyDescription is the only operation here that completes with a string array.
    /// </summary>
    public delegate void getHostHIDsbyDescriptionCompletedEventHandler(object sender, getHostHIDsbyDescriptionCompletedEventArgs e);
    
    public partial class getHostHIDsbyDescriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHostHIDsbyDescriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The same array object is returned on every read, so changes a caller makes to it show in
        /// later reads of Result.
        /// </summary>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// getHostHIDsbyDescriptionAsString returns as a single string what getHostHIDsbyDescription
    /// returns as an array.
    /// </summary>
    public delegate void getHostHIDsbyDescriptionAsStringCompletedEventHandler(object sender, getHostHIDsbyDescriptionAsStringCompletedEventArgs e);
    
    public partial class getHostHIDsbyDescriptionAsStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHostHIDsbyDescriptionAsStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getInformationAssociatedWithHID completes with a string.
    /// </summary>
    public delegate void getInformationAssociatedWithHIDCompletedEventHandler(object sender, getInformationAssociatedWithHIDCompletedEventArgs e);
    
    public partial class getInformationAssociatedWithHIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getInformationAssociatedWithHIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getNMPositionAuth completes with a string, through its own pair separate from getNMPosition.
    /// </summary>
    public delegate void getNMPositionAuthCompletedEventHandler(object sender, getNMPositionAuthCompletedEventArgs e);
    
    public partial class getNMPositionAuthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getNMPositionAuthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// getHIDByAttributes completes with a string.
    /// </summary>
    public delegate void getHIDByAttributesCompletedEventHandler(object sender, getHIDByAttributesCompletedEventArgs e);
    
    public partial class getHIDByAttributesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getHIDByAttributesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    /// <summary>
    /// createCryptoHID is the only operation here that completes with a CryptoHIDResult.
    /// </summary>
    public delegate void createCryptoHIDCompletedEventHandler(object sender, createCryptoHIDCompletedEventArgs e);
    
    public partial class createCryptoHIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createCryptoHIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// CryptoHIDResult declares no members, so this Result shows only whether a result object
        /// came back.
        /// </summary>
        public CryptoHIDResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CryptoHIDResult)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// createCryptoHIDfromReference completes with a plain string, unlike createCryptoHID.
    /// </summary>
    public delegate void createCryptoHIDfromReferenceCompletedEventHandler(object sender, createCryptoHIDfromReferenceCompletedEventArgs e);
    
    public partial class createCryptoHIDfromReferenceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal createCryptoHIDfromReferenceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Same check-then-cast pattern: cancellation or an error throws, and a missing value reads
        /// as null.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

}
