namespace ZenmeBex.Web.Helpers.Xerox {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1", IsNullable=false)]
    public class XSAPromptsByService {
        
        private PromptOptionType[] xSAPromptByServiceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("XSAPromptByService")]
        public PromptOptionType[] XSAPromptByService {
            get {
                return this.xSAPromptByServiceField;
            }
            set {
                this.xSAPromptByServiceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1", IsNullable=false)]
    public class XSAByService {
        
        private PromptOptionType[] xSAPromptsByServiceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("XSAPromptByService", IsNullable=false)]
        public PromptOptionType[] XSAPromptsByService {
            get {
                return this.xSAPromptsByServiceField;
            }
            set {
                this.xSAPromptsByServiceField = value;
            }
        }
    }
}
