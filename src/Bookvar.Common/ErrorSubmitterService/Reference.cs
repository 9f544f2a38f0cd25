namespace Bookvar.Common.ErrorSubmitterService {
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ErrorReport : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string applicationEditionField;
        
        private string applicationVersionField;
        
        private string callStackField;
        
        private string exceptionTypeField;
        
        private string exceptionMessageField;
        
        private string logicalStackField;
        
        private int majorVersionField;
        
        private int minorVersionField;

        private int buildVersionField;
        
        private string optionalMessageField;
        
        private string osVersionField;
        
        /// <remarks/>
        public string ApplicationEdition {
            get {
                return this.applicationEditionField;
            }
            set {
                this.applicationEditionField = value;
                this.RaisePropertyChanged("ApplicationEdition");
            }
        }
        
        /// <remarks/>
        public string ApplicationVersion {
            get {
                return this.applicationVersionField;
            }
            set {
                this.applicationVersionField = value;
                this.RaisePropertyChanged("ApplicationVersion");
            }
        }
        
        /// <remarks/>
        public string CallStack {
            get {
                return this.callStackField;
            }
            set {
                this.callStackField = value;
                this.RaisePropertyChanged("CallStack");
            }
        }
        
        /// <remarks/>
        public string ExceptionType {
            get {
                return this.exceptionTypeField;
            }
            set {
                this.exceptionTypeField = value;
                this.RaisePropertyChanged("ExceptionType");
            }
        }
        
        /// <remarks/>
        public string ExceptionMessage {
            get {
                return this.exceptionMessageField;
            }
            set {
                this.exceptionMessageField = value;
                this.RaisePropertyChanged("ExceptionMessage");
            }
        }
        
        /// <remarks/>
        public string LogicalStack {
            get {
                return this.logicalStackField;
            }
            set {
                this.logicalStackField = value;
                this.RaisePropertyChanged("LogicalStack");
            }
        }
        
        /// <remarks/>
        public int MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
                this.RaisePropertyChanged("MajorVersion");
            }
        }
        
        /// <remarks/>
        public int MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
                this.RaisePropertyChanged("MinorVersion");
            }
        }

        /// <remarks/>
        public int BuildNumber
        {
            get
            {
                return this.buildVersionField;
            }
            set
            {
                this.buildVersionField = value;
                this.RaisePropertyChanged("BuildNumber");
            }
        }

        /// <remarks/>
        public string OptionalMessage {
            get {
                return this.optionalMessageField;
            }
            set {
                this.optionalMessageField = value;
                this.RaisePropertyChanged("OptionalMessage");
            }
        }
        
        /// <remarks/>
        public string OSVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
                this.RaisePropertyChanged("OSVersion");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ErrorSubmitterServiceSoapClient : System.ServiceModel.ClientBase<Bookvar.Common.ErrorSubmitterService.ErrorSubmitterServiceSoap>, Bookvar.Common.ErrorSubmitterService.ErrorSubmitterServiceSoap {
        
        public ErrorSubmitterServiceSoapClient() {
        }
        
        public ErrorSubmitterServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ErrorSubmitterServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ErrorSubmitterServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ErrorSubmitterServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void ReportError(Bookvar.Common.ErrorSubmitterService.ErrorReport errorReport) {
            Channel.ReportError(errorReport);
        }
        
        public string test1() {
            return Channel.test1();
        }
    }
}
