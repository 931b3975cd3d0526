/*
 * Talks to one device's Job Limits SOAP endpoint to push a job approval update.
 * JobLimitsDeviceHelper builds the endpoint URL from host, port and TLS choice, then keeps a
 * single JobLimitsService for it. It wraps the caller's payload string in a
 * JobApprovalUpdateRequestType and makes the blocking JobApprovalUpdate call. JobLimitsService is
 * a SoapHttpClientProtocol client whose one operation posts a bare literal document and casts the
 * reply to the empty VoidResponseType. The remaining types describe a structured payload (job
 * identifier, token, type, proceed state and informational screen) for XML serialization.
 */
namespace JobLimitsAppDevice {
    // The device side of Xerox Job Limits (/webservices/JobLimits/1) as the Job Limits sample's
    // JobLimitsAppDevice names it: JobLimit.Proceed sends the delayed approval of a held job.

    /// <summary>
    /// Sends JobApprovalUpdate requests to the Job Limits web service of the device at host
    /// (port 0: the scheme's default port).
    /// </summary>
    public class JobLimitsDeviceHelper {

        /// <summary>
        /// One client per helper, bound to a single device URL for the helper's lifetime; because
        /// the field is readonly, targeting another device means creating a new helper.
        /// </summary>
        private readonly JobLimitsService service;

        public JobLimitsDeviceHelper(string host, int port, bool ssl) {
            var url = string.Format("{0}://{1}{2}/webservices/JobLimits/1", ssl ? "https" : "http", host, port > 0 ? ":" + port : string.Empty);
            // The object initializer runs after the constructor, so this Url replaces the
            // localhost default set there.
            this.service = new JobLimitsService { Url = url };
        }

        public void JobApprovalUpdate(string payload) {
            // payload goes in as a string property, so XmlSerializer writes it as escaped element
            // text; an XML document passed here travels as text, not as child elements. The call
            // blocks until the device answers. SOAP faults surface as SoapException and transport
            // failures as WebException, and the empty reply is discarded.
            this.service.JobApprovalUpdate(new JobApprovalUpdateRequestType { JobLimitsSchema_JobApprovalUpdateRequestPayload = payload });
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="JobLimits", Namespace="http://www.xerox.com/webservices/JobLimits/1")]
    public partial class JobLimitsService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public JobLimitsService() {
            // Fallback endpoint, used only when no Url is assigned afterwards;
            // JobLimitsDeviceHelper always assigns one.
            this.Url = "http://localhost/webservices/JobLimits/1";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/JobLimits/1/JobApprovalUpdate", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VoidResponse", Namespace="http://www.xerox.com/webservices/JobLimits/1")]
        public VoidResponseType JobApprovalUpdate([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/JobLimits/1")] JobApprovalUpdateRequestType JobApprovalUpdateRequest) {
            // The name given to Invoke must equal this method's name, because
            // SoapHttpClientProtocol finds the method's SOAP attributes by it. With Bare style the
            // request object becomes the body's JobApprovalUpdateRequest element directly, with no
            // wrapper element.
            object[] results = this.Invoke("JobApprovalUpdate", new object[] {
                        JobApprovalUpdateRequest});
            // Slot 0 holds the deserialized VoidResponse element; the cast relies on the reply
            // matching that element.
            return ((VoidResponseType)(results[0]));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimits/1")]
    public partial class JobApprovalUpdateRequestType {

        /// <summary>
        /// The whole payload as one string; the helper fills only this field and never builds the
        /// structured payload type below.
        /// </summary>
        private string jobLimitsSchema_JobApprovalUpdateRequestPayloadField;

        /// <remarks/>
        public string JobLimitsSchema_JobApprovalUpdateRequestPayload {
            get {
                return this.jobLimitsSchema_JobApprovalUpdateRequestPayloadField;
            }
            set {
                this.jobLimitsSchema_JobApprovalUpdateRequestPayloadField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimits/1")]
    public partial class VoidResponseType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimits/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimits/1", IsNullable=false)]
    public partial class JobApprovalUpdateRequestPayload {

        /// <summary>
        /// XmlSerializer writes these five members in their property order (JobIdentifier,
        /// JobToken_Char16, JobType, ProceedState, InformationalScreenInfo), leaving out any that
        /// is null.
        /// </summary>
        private CTJobIdentifier jobIdentifierField;

        private string jobToken_Char16Field;

        private string jobTypeField;

        /// <summary>
        /// ProceedState is a free string, and no value is checked before it is serialized.
        /// </summary>
        private string proceedStateField;

        private InformationalScreenInfo informationalScreenInfoField;

        /// <remarks/>
        public CTJobIdentifier JobIdentifier {
            get {
                return this.jobIdentifierField;
            }
            set {
                this.jobIdentifierField = value;
            }
        }

        /// <remarks/>
        public string JobToken_Char16 {
            get {
                return this.jobToken_Char16Field;
            }
            set {
                this.jobToken_Char16Field = value;
            }
        }

        /// <remarks/>
        public string JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
            }
        }

        /// <remarks/>
        public string ProceedState {
            get {
                return this.proceedStateField;
            }
            set {
                this.proceedStateField = value;
            }
        }

        /// <remarks/>
        public InformationalScreenInfo InformationalScreenInfo {
            get {
                return this.informationalScreenInfoField;
            }
            set {
                this.informationalScreenInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimits/1")]
    public partial class CTJobIdentifier {

        /// <summary>
        /// Both parts of the identifier are independent strings; setting one and not the other
        /// serializes only the one set.
        /// </summary>
        private string jobIdentifierStringField;

        private string jobIdentifierTypeField;

        /// <remarks/>
        public string JobIdentifierString {
            get {
                return this.jobIdentifierStringField;
            }
            set {
                this.jobIdentifierStringField = value;
            }
        }

        /// <remarks/>
        public string JobIdentifierType {
            get {
                return this.jobIdentifierTypeField;
            }
            set {
                this.jobIdentifierTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimits/1")]
    public partial class InformationalScreenInfo {

        /// <summary>
        /// Title and body text of the informational screen, serialized as escaped element text; a
        /// null value omits its element.
        /// </summary>
        private string informationScreenTitleTextField;

        private string informationScreenBodyTextField;

        /// <remarks/>
        public string InformationScreenTitleText {
            get {
                return this.informationScreenTitleTextField;
            }
            set {
                this.informationScreenTitleTextField = value;
            }
        }

        /// <remarks/>
        public string InformationScreenBodyText {
            get {
                return this.informationScreenBodyTextField;
            }
            set {
                this.informationScreenBodyTextField = value;
            }
        }
    }

}
