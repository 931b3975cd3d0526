/*
 * SOAP client for template storage on a device: read a template's checksum, store a new template,
 * or replace one given a prior checksum. Each operation wraps its request object in an array and
 * hands it to the base class Invoke. Invoke serializes the object as the whole SOAP body in the
 * service namespace and returns the single response element, which is cast back. The request and
 * response classes are plain property bags whose property names become XML element names.
 */
namespace ZenmeBex.Web.Helpers.Xerox.TemplateService {
    // Client of the Xerox scan template management service (/webservices/office/template_management/1)
    // with the operations and members XeroxProxy uses.

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="XrxTemplateManagement", Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class XrxTemplateManagementService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public XrxTemplateManagementService() {
            // Placeholder endpoint on the local machine. The constructor takes no address, so
            // every call goes here unless the caller sets Url to the device's address first.
            this.Url = "http://localhost/webservices/office/template_management/1";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/template_management/1/GetTemplate", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetTemplateResponse", Namespace="http://www.xerox.com/webservices/office/template_management/1")]
        public GetTemplateResponse GetTemplate([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")] GetTemplateRequest GetTemplateRequest) {
            // Invoke finds this method's SOAP attributes by the name given here, so the string
            // must equal the method name. With the Bare style, the request object itself becomes
            // the body element. A SOAP fault comes back as an exception, not as a result.
            object[] results = this.Invoke("GetTemplate", new object[] {
                        GetTemplateRequest});
            // results holds only the return value. Index 0 is the object read from the
            // GetTemplateResponse element.
            return ((GetTemplateResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/template_management/1/PutTemplate", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PutTemplateResponse", Namespace="http://www.xerox.com/webservices/office/template_management/1")]
        public PutTemplateResponse PutTemplate([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")] PutTemplateRequest PutTemplateRequest) {
            // Same pattern as GetTemplate; the string must stay equal to the method name.
            object[] results = this.Invoke("PutTemplate", new object[] {
                        PutTemplateRequest});
            // PutTemplateResponse has no members, so success shows only as the absence of an
            // exception.
            return ((PutTemplateResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/template_management/1/ReplaceTemplate", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReplaceTemplateResponse", Namespace="http://www.xerox.com/webservices/office/template_management/1")]
        public ReplaceTemplateResponse ReplaceTemplate([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")] ReplaceTemplateRequest ReplaceTemplateRequest) {
            object[] results = this.Invoke("ReplaceTemplate", new object[] {
                        ReplaceTemplateRequest});
            // The response is empty here too, so a caller learns of a refused replace only through
            // the exception Invoke throws on a fault.
            return ((ReplaceTemplateResponse)(results[0]));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class GetTemplateRequest {

        /// <summary>
        /// The property has no XmlElement attribute, so its name, templateName, is the element name
        /// on the wire; renaming it changes the request XML.
        /// </summary>
        private string templateNameField;

        /// <remarks/>
        public string templateName {
            get {
                return this.templateNameField;
            }
            set {
                this.templateNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class GetTemplateResponse {

        /// <summary>
        /// The attribute pins the element name to lower-case templateChecksum, so the PascalCase
        /// property can be renamed without changing what is read. If the element is missing, the
        /// property stays null.
        /// </summary>
        private string templateChecksumField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("templateChecksum")]
        public string TemplateChecksum {
            get {
                return this.templateChecksumField;
            }
            set {
                this.templateChecksumField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class PutTemplateRequest {

        private string templateNameField;

        /// <summary>
        /// A null content is left out of the XML entirely, because XmlSerializer writes no element
        /// for a null string unless it is marked nillable.
        /// </summary>
        private string templateContentField;

        /// <remarks/>
        public string templateName {
            get {
                return this.templateNameField;
            }
            set {
                this.templateNameField = value;
            }
        }

        /// <remarks/>
        public string templateContent {
            get {
                return this.templateContentField;
            }
            set {
                this.templateContentField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class PutTemplateResponse {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class ReplaceTemplateRequest {

        /// <summary>
        /// Same naming rule as in PutTemplateRequest: each property name is the element name.
        /// </summary>
        private string templateNameField;

        private string templateContentField;

        /// <summary>
        /// Only this request carries a checksum, and GetTemplateResponse.TemplateChecksum is the
        /// only checksum any operation here returns.
        /// </summary>
        private string priorChecksumField;

        /// <remarks/>
        public string templateName {
            get {
                return this.templateNameField;
            }
            set {
                this.templateNameField = value;
            }
        }

        /// <remarks/>
        public string templateContent {
            get {
                return this.templateContentField;
            }
            set {
                this.templateContentField = value;
            }
        }

        /// <remarks/>
        public string priorChecksum {
            // A plain pass-through with no checks; a null value leaves the priorChecksum element
            // out of the request.
            get {
                return this.priorChecksumField;
            }
            set {
                this.priorChecksumField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/template_management/1")]
    public partial class ReplaceTemplateResponse {
    }

}
