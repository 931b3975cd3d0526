/*
 * Calls two SOAP operations on a device's smart authentication endpoint. InitiateLogin sends a
 * session ID. ForceLogout sends a session ID, an optional flag for the current job and a message.
 * Each client method puts its request object in a one-element array. Invoke from
 * SoapHttpClientProtocol writes that object as the bare, literal body element in the smart_auth
 * namespace, posts it to Url with the named SOAPAction, and returns the deserialized response
 * element as the first array item. Neither response class has members, so a returned response
 * carries no data. A SOAP fault from the device surfaces as an exception from Invoke.
 */
namespace ZenmeBex.Web.Helpers.Xerox {
    // Client of the Xerox smart authentication device service (/webservices/office/smart_auth/1)
    // with the operations and members XeroxLayer uses.

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SmartAuthDevice", Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public partial class SmartAuthDeviceService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public SmartAuthDeviceService() {
            // The default address names localhost, so Url has to be set to the device's host
            // before either call can reach a printer.
            this.Url = "http://localhost/webservices/office/smart_auth/1";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/smart_auth/1/InitiateLogin", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("InitiateLoginResponse", Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
        public InitiateLoginResponse InitiateLogin([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")] InitiateLoginRequest InitiateLoginRequest) {
            // With the Bare parameter style, the single request object becomes the whole SOAP body
            // element, named InitiateLoginRequest in the smart_auth namespace by its XmlElement
            // attribute.
            object[] results = this.Invoke("InitiateLogin", new object[] {
                        InitiateLoginRequest});
            // The method has no out parameters, so the only item Invoke returns is the response
            // element at index 0, cast here to the response type.
            return ((InitiateLoginResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/smart_auth/1/ForceLogout", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ForceLogoutResponse", Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
        public ForceLogoutResponse ForceLogout([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")] ForceLogoutRequest ForceLogoutRequest) {
            // Sends ForceLogoutRequest as the bare body the same way InitiateLogin does, with a
            // SOAPAction ending in ForceLogout.
            object[] results = this.Invoke("ForceLogout", new object[] {
                        ForceLogoutRequest});
            // The cast result has no members, so returning without an exception is the only sign
            // that the logout was accepted.
            return ((ForceLogoutResponse)(results[0]));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public partial class InitiateLoginRequest {

        /// <summary>
        /// SessionID is the only value InitiateLogin sends. XmlSerializer writes no element for a
        /// null string by default, so a null ID goes out as an empty request element.
        /// </summary>
        private string sessionIDField;

        /// <remarks/>
        public string SessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public partial class InitiateLoginResponse {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public partial class ForceLogoutRequest {

        private string sessionIDField;

        /// <summary>
        /// This flag reaches the XML only when AllowCurrentJobToCompleteSpecified is true.
        /// XmlSerializer pairs a value-type member with its Specified property, and when that
        /// property is false it writes no AllowCurrentJobToComplete element. Setting only this flag
        /// to true therefore sends nothing.
        /// </summary>
        private bool allowCurrentJobToCompleteField;

        private bool allowCurrentJobToCompleteSpecifiedField;

        /// <summary>
        /// Written as a MessageToUser element; when it is null the element is left out.
        /// </summary>
        private string messageToUserField;

        /// <remarks/>
        public string SessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }

        /// <remarks/>
        public bool AllowCurrentJobToComplete {
            get {
                return this.allowCurrentJobToCompleteField;
            }
            set {
                this.allowCurrentJobToCompleteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowCurrentJobToCompleteSpecified {
            get {
                return this.allowCurrentJobToCompleteSpecifiedField;
            }
            set {
                this.allowCurrentJobToCompleteSpecifiedField = value;
            }
        }

        /// <remarks/>
        public string MessageToUser {
            get {
                return this.messageToUserField;
            }
            set {
                this.messageToUserField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public partial class ForceLogoutResponse {
    }

}
