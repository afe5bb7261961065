namespace NetworkManager.NetworkManager20ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Registration", Namespace="http://network.linksmart.eu")]
    [System.SerializableAttribute()]
    public partial class Registration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private NetworkManager.NetworkManager20ServiceReference.Part[] attributesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private NetworkManager.NetworkManager20ServiceReference.VirtualAddress virtualAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string virtualAddressAsStringField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NetworkManager.NetworkManager20ServiceReference.Part[] attributes {
            get {
                return this.attributesField;
            }
            set {
                if ((object.ReferenceEquals(this.attributesField, value) != true)) {
                    this.attributesField = value;
                    this.RaisePropertyChanged("attributes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NetworkManager.NetworkManager20ServiceReference.VirtualAddress virtualAddress {
            get {
                return this.virtualAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.virtualAddressField, value) != true)) {
                    this.virtualAddressField = value;
                    this.RaisePropertyChanged("virtualAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string virtualAddressAsString {
            get {
                return this.virtualAddressAsStringField;
            }
            set {
                if ((object.ReferenceEquals(this.virtualAddressAsStringField, value) != true)) {
                    this.virtualAddressAsStringField = value;
                    this.RaisePropertyChanged("virtualAddressAsString");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VirtualAddress", Namespace="http://network.linksmart.eu")]
    [System.SerializableAttribute()]
    public partial class VirtualAddress : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] bytesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long contextID1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long contextID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long contextID3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long deviceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int levelField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] bytes {
            get {
                return this.bytesField;
            }
            set {
                if ((object.ReferenceEquals(this.bytesField, value) != true)) {
                    this.bytesField = value;
                    this.RaisePropertyChanged("bytes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long contextID1 {
            get {
                return this.contextID1Field;
            }
            set {
                if ((this.contextID1Field.Equals(value) != true)) {
                    this.contextID1Field = value;
                    this.RaisePropertyChanged("contextID1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long contextID2 {
            get {
                return this.contextID2Field;
            }
            set {
                if ((this.contextID2Field.Equals(value) != true)) {
                    this.contextID2Field = value;
                    this.RaisePropertyChanged("contextID2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long contextID3 {
            get {
                return this.contextID3Field;
            }
            set {
                if ((this.contextID3Field.Equals(value) != true)) {
                    this.contextID3Field = value;
                    this.RaisePropertyChanged("contextID3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long deviceID {
            get {
                return this.deviceIDField;
            }
            set {
                if ((this.deviceIDField.Equals(value) != true)) {
                    this.deviceIDField = value;
                    this.RaisePropertyChanged("deviceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int level {
            get {
                return this.levelField;
            }
            set {
                if ((this.levelField.Equals(value) != true)) {
                    this.levelField = value;
                    this.RaisePropertyChanged("level");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
