namespace Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class PDFEncryption40RC4Settings {
        
        private bool userPasswordEnabledField;
        
        private string userPasswordField;
        
        private bool ownerPasswordEnabledField;
        
        private string ownerPasswordField;
        
        private PrintingAllowed? printingAllowedField;
        
        private bool printingAllowedFieldSpecified;
        
        private ChangesAllowed40bit? changesAllowedField;
        
        private bool changesAllowedFieldSpecified;
        
        private bool? copyContentsEnabledField;
        
        private bool copyContentsEnabledFieldSpecified;

        public bool userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }

        public bool ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PrintingAllowed? printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printingAllowedSpecified {
            get {
                return this.printingAllowedFieldSpecified;
            }
            set {
                this.printingAllowedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ChangesAllowed40bit? changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changesAllowedSpecified {
            get {
                return this.changesAllowedFieldSpecified;
            }
            set {
                this.changesAllowedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copyContentsEnabledSpecified {
            get {
                return this.copyContentsEnabledFieldSpecified;
            }
            set {
                this.copyContentsEnabledFieldSpecified = value;
            }
        }
    }
}
