namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="cGarvoDorImportData11DTO", Namespace="http://schemas.datacontract.org/2004/07/Valrolin.mylife.Data.EntitiesWS")]
    public class cGarvoDorImportData11DTO : cDataTransferObjectBase {
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> AlertsField;
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> EventsField;
        
        private byte[] MasterSoftwareVersionField;
        
        private byte[] SerialNumberField;
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> SettingsField;
        
        private byte[] SupervisorSoftwareVersionField;
        
        private byte[] SystemDateField;
        
        private byte[] SystemTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> Alerts {
            get {
                return this.AlertsField;
            }
            set {
                if ((object.ReferenceEquals(this.AlertsField, value) != true)) {
                    this.AlertsField = value;
                    this.RaisePropertyChanged("Alerts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> Events {
            get {
                return this.EventsField;
            }
            set {
                if ((object.ReferenceEquals(this.EventsField, value) != true)) {
                    this.EventsField = value;
                    this.RaisePropertyChanged("Events");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] MasterSoftwareVersion {
            get {
                return this.MasterSoftwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.MasterSoftwareVersionField, value) != true)) {
                    this.MasterSoftwareVersionField = value;
                    this.RaisePropertyChanged("MasterSoftwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SupervisorSoftwareVersion {
            get {
                return this.SupervisorSoftwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SupervisorSoftwareVersionField, value) != true)) {
                    this.SupervisorSoftwareVersionField = value;
                    this.RaisePropertyChanged("SupervisorSoftwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SystemDate {
            get {
                return this.SystemDateField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemDateField, value) != true)) {
                    this.SystemDateField = value;
                    this.RaisePropertyChanged("SystemDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SystemTime {
            get {
                return this.SystemTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemTimeField, value) != true)) {
                    this.SystemTimeField = value;
                    this.RaisePropertyChanged("SystemTime");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="cGarvoDorImportData15DTO", Namespace="http://schemas.datacontract.org/2004/07/Valrolin.mylife.Data.EntitiesWS")]
    public class cGarvoDorImportData15DTO : cDataTransferObjectBase {
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> AlertsField;
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> EventsField;
        
        private byte[] MasterSoftwareVersionField;
        
        private byte[] SerialNumberField;
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> SettingsField;
        
        private byte[] SupervisorSoftwareVersionField;
        
        private byte[] SystemDateField;
        
        private System.Collections.ObjectModel.ObservableCollection<byte[]> SystemEntriesField;
        
        private byte[] SystemTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> Alerts {
            get {
                return this.AlertsField;
            }
            set {
                if ((object.ReferenceEquals(this.AlertsField, value) != true)) {
                    this.AlertsField = value;
                    this.RaisePropertyChanged("Alerts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> Events {
            get {
                return this.EventsField;
            }
            set {
                if ((object.ReferenceEquals(this.EventsField, value) != true)) {
                    this.EventsField = value;
                    this.RaisePropertyChanged("Events");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] MasterSoftwareVersion {
            get {
                return this.MasterSoftwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.MasterSoftwareVersionField, value) != true)) {
                    this.MasterSoftwareVersionField = value;
                    this.RaisePropertyChanged("MasterSoftwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SupervisorSoftwareVersion {
            get {
                return this.SupervisorSoftwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SupervisorSoftwareVersionField, value) != true)) {
                    this.SupervisorSoftwareVersionField = value;
                    this.RaisePropertyChanged("SupervisorSoftwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SystemDate {
            get {
                return this.SystemDateField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemDateField, value) != true)) {
                    this.SystemDateField = value;
                    this.RaisePropertyChanged("SystemDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<byte[]> SystemEntries {
            get {
                return this.SystemEntriesField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemEntriesField, value) != true)) {
                    this.SystemEntriesField = value;
                    this.RaisePropertyChanged("SystemEntries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SystemTime {
            get {
                return this.SystemTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemTimeField, value) != true)) {
                    this.SystemTimeField = value;
                    this.RaisePropertyChanged("SystemTime");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="cDataTransferObjectBase", Namespace="http://schemas.datacontract.org/2004/07/Valrolin.mylife.Data.EntitiesWS")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.cGarvoDorImportData11DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.cGarvoDorImportData15DTO))]
    public partial class cDataTransferObjectBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
