namespace ZenmeBex.Web.Helpers {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public class PromptType {
        
        private string windowTitleField;
        
        private string fieldNameField;
        
        private string shortMessageField;
        
        private string fieldIDField;
        
        private string defaultValueField;
        
        private bool maskInputField;
        
        private bool maskInputFieldSpecified;

        public string WindowTitle {
            get {
                return this.windowTitleField;
            }
            set {
                this.windowTitleField = value;
            }
        }

        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }

        public string ShortMessage {
            get {
                return this.shortMessageField;
            }
            set {
                this.shortMessageField = value;
            }
        }

        public string FieldID {
            get {
                return this.fieldIDField;
            }
            set {
                this.fieldIDField = value;
            }
        }

        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }

        public bool MaskInput {
            get {
                return this.maskInputField;
            }
            set {
                this.maskInputField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaskInputSpecified {
            get {
                return this.maskInputFieldSpecified;
            }
            set {
                this.maskInputFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public class ValidateAndContinueResponse {
        
        private PromptType promptField;
        
        private ConfirmType confirmField;
        
        private AccessAllowedType accessAllowedField;

        public PromptType Prompt {
            get {
                return this.promptField;
            }
            set {
                this.promptField = value;
            }
        }

        public ConfirmType Confirm {
            get {
                return this.confirmField;
            }
            set {
                this.confirmField = value;
            }
        }

        public AccessAllowedType AccessAllowed {
            get {
                return this.accessAllowedField;
            }
            set {
                this.accessAllowedField = value;
            }
        }
    }
}
