/*
 * Sends four SOAP operations that read, add, change and remove a named registration entry on the
 * device, and each takes one request object and returns one response object. Each operation method
 * hands its request to the inherited Invoke. Invoke serializes the request as the whole literal
 * body, posts it to Url and turns the reply into the typed response. Whatever the Security
 * property holds is written as a SOAP header on every call, so callers set it, together with Url,
 * before invoking. Registration is the shared entry shape, and GetRegistration returns it with a
 * checksum, a field that the Update and Delete requests also carry.
 */
namespace ZenmeBex.Web.Helpers.Xerox.RegistrationService {
    // Client of the Xerox EIP registration service (/webservices/office/cuiregistration/1) with
    // the operations and members XeroxProxy uses; SOAP over HTTP(S) to the device.

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CUIRegistration", Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class CUIRegistrationService : Microsoft.Web.Services3.WebServicesClientProtocol {

        /// <summary>
        /// Backing store for the header value. Each operation's SoapHeader attribute names the
        /// member Security as a string, so renaming that property without changing those strings
        /// stops the header from being found.
        /// </summary>
        private SecurityHeaderType securityField;

        /// <remarks/>
        public SecurityHeaderType Security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }

        /// <remarks/>
        public CUIRegistrationService() {
            // Placeholder endpoint on localhost. Until the caller replaces Url with the device's
            // address, every operation posts to the local machine.
            this.Url = "http://localhost/webservices/office/cuiregistration/1";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/cuiregistration/1/GetRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRegistrationResponse", Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
        public GetRegistrationResponse GetRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")] GetRegistrationRequest GetRegistrationRequest) {
            // Invoke looks up the operation by this name among the class's methods and reads its
            // SOAP attributes. It then serializes the one-element argument array as the bare body
            // element. A SOAP fault from the device surfaces as a SoapException thrown here, not
            // as a returned value.
            object[] results = this.Invoke("GetRegistration", new object[] {
                        GetRegistrationRequest});
            // The reply yields one object at index zero, the deserialized GetRegistrationResponse.
            // Its entry and checksum stay null if the device leaves out those elements.
            return ((GetRegistrationResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/cuiregistration/1/PutRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PutRegistrationResponse", Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
        public PutRegistrationResponse PutRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")] PutRegistrationRequest PutRegistrationRequest) {
            // Sends the new entry together with BrowserType. This is the same Invoke path as
            // GetRegistration, keyed by the string PutRegistration, which has to match this
            // method's name.
            object[] results = this.Invoke("PutRegistration", new object[] {
                        PutRegistrationRequest});
            // PutRegistrationResponse has no members, so success shows only as the absence of an
            // exception; the cast still yields an object to return.
            return ((PutRegistrationResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/cuiregistration/1/UpdateRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateRegistrationResponse", Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
        public UpdateRegistrationResponse UpdateRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")] UpdateRegistrationRequest UpdateRegistrationRequest) {
            // Update carries the entry, a checksum and BrowserType in one body element, and like
            // the other operations it is keyed by the method name.
            object[] results = this.Invoke("UpdateRegistration", new object[] {
                        UpdateRegistrationRequest});
            // The response type is empty, so the caller learns of a failure only through an
            // exception thrown by Invoke.
            return ((UpdateRegistrationResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/cuiregistration/1/DeleteRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteRegistrationResponse", Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
        public DeleteRegistrationResponse DeleteRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")] DeleteRegistrationRequest DeleteRegistrationRequest) {
            // Delete identifies the entry by name plus a checksum and sends no Registration at
            // all.
            object[] results = this.Invoke("DeleteRegistration", new object[] {
                        DeleteRegistrationRequest});
            // As with the other write operations, the response is empty and failure shows only as
            // an exception.
            return ((DeleteRegistrationResponse)(results[0]));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class Registration {

        /// <summary>
        /// Each property of Registration becomes a child element in the registration namespace,
        /// named exactly after the property, so Name is written as an element called Name.
        /// XmlSerializer leaves a null string out of the XML; it does not write an empty element.
        /// </summary>
        private string nameField;

        private string descriptionField;

        private string vendorNameField;

        private string smallIconUrlField;

        private string descriptionUrlField;

        private string urlField;

        /// <summary>
        /// Kept as a raw XmlElement because the property is marked XmlAnyElement("Provides"). The
        /// element named Provides is captured with all its children untouched, and whatever the
        /// caller assigns is written back as given.
        /// </summary>
        private System.Xml.XmlElement providesField;

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string VendorName {
            get {
                return this.vendorNameField;
            }
            set {
                this.vendorNameField = value;
            }
        }

        /// <remarks/>
        public string SmallIconUrl {
            get {
                return this.smallIconUrlField;
            }
            set {
                this.smallIconUrlField = value;
            }
        }

        /// <remarks/>
        public string DescriptionUrl {
            get {
                return this.descriptionUrlField;
            }
            set {
                this.descriptionUrlField = value;
            }
        }

        /// <remarks/>
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute("Provides")]
        public System.Xml.XmlElement Provides {
            get {
                return this.providesField;
            }
            set {
                this.providesField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class GetRegistrationRequest {

        /// <summary>
        /// The request's only field. The lower-case property name fixes the element name on the
        /// wire, so changing its case changes the XML element sent.
        /// </summary>
        private string nameField;

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class GetRegistrationResponse {

        /// <summary>
        /// The entry read from the device; it stays null when the response has no entry element.
        /// </summary>
        private Registration entryField;

        /// <summary>
        /// Returned as a string next to the entry. UpdateRegistrationRequest and
        /// DeleteRegistrationRequest each have a checksum field of the same name and type, and a
        /// caller can copy this value into it.
        /// </summary>
        private string checksumField;

        /// <remarks/>
        public Registration entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }

        /// <remarks/>
        public string checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class PutRegistrationRequest {

        /// <summary>
        /// The full Registration to add; its Provides element, if set, is sent exactly as assigned.
        /// </summary>
        private Registration entryField;

        /// <summary>
        /// Serialized as an element called BrowserType, and left out of the request when null.
        /// </summary>
        private string browserTypeField;

        /// <remarks/>
        public Registration entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }

        /// <remarks/>
        public string BrowserType {
            get {
                return this.browserTypeField;
            }
            set {
                this.browserTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class PutRegistrationResponse {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class UpdateRegistrationRequest {

        /// <summary>
        /// The whole replacement entry; its Name is the only value in it that identifies which
        /// registration is meant.
        /// </summary>
        private Registration entryField;

        /// <summary>
        /// Lower-case like the other checksum members, so the element is written as checksum; a
        /// null value is omitted.
        /// </summary>
        private string checksumField;

        /// <summary>
        /// Same BrowserType element as in PutRegistrationRequest, capitalised unlike the two
        /// members above it.
        /// </summary>
        private string browserTypeField;

        /// <remarks/>
        public Registration entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }

        /// <remarks/>
        public string checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }

        /// <remarks/>
        public string BrowserType {
            get {
                return this.browserTypeField;
            }
            set {
                this.browserTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class UpdateRegistrationResponse {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class DeleteRegistrationRequest {

        /// <summary>
        /// Name of the entry to remove, written as a lower-case name element.
        /// </summary>
        private string nameField;

        /// <summary>
        /// Sent with the name; when null, the checksum element is left out of the request entirely.
        /// </summary>
        private string checksumField;

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/cuiregistration/1")]
    public partial class DeleteRegistrationResponse {
    }

}
