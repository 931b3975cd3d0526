/*
 * XML-serializable message and payload classes of the Xerox AccessConfig service, all in one XML
 * namespace. The message classes are either empty or hold a single string. The two payload
 * classes, AccountingMethodConfigurationPayload and AccessConfigurationPayload, are XML roots;
 * their object trees are serialized on their own, apart from the messages. One tree holds
 * accounting methods with prompt details and job-limit settings, the other holds pathways with
 * access types. Every property is a plain field-backed accessor with no checks. The bool and int
 * values come with a …Specified flag, and XmlSerializer writes such a value only when its flag is
 * true.
 */
namespace ZenmeBex.Web.Helpers.Xerox {
    // The request, response and payload types of the Xerox AccessConfig service (AccessConfigService in
    // d120_amigavel.cs) that the generated file lacks, with the members used. The payloads travel as
    // XML strings inside the requests and responses.

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class VoidRequest {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class VoidResponse {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class GetInterfaceVersionRequest {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class GetAccessConfigInfoRequest {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class GetAccessConfigInfoResponseElement {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class SetAccessConfigInfoRequest {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AccessDisplayType {

        /// <summary>
        /// Holds the element's own text: with XmlText the string becomes the inner text of whatever
        /// element the parent uses for this type, not a child element, and a null value leaves that
        /// element empty.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                // Stored as given with no check; markup characters are escaped when written.
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class GetAccountingMethodConfigurationResponseType {

        /// <summary>
        /// The accounting-method payload as plain text. XmlSerializer escapes markup in a string
        /// (&lt; becomes &amp;lt;), so the payload sits in the message as text, not as child
        /// elements. Reading returns the unescaped text, which has to be deserialized on its own.
        /// </summary>
        private string accessConfigSchema_AccountingMethodConfigurationPayloadField;

        /// <remarks/>
        public string AccessConfigSchema_AccountingMethodConfigurationPayload {
            get {
                // Null when the response carried no element of this name.
                return this.accessConfigSchema_AccountingMethodConfigurationPayloadField;
            }
            set {
                this.accessConfigSchema_AccountingMethodConfigurationPayloadField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class SetAccountingMethodConfigurationRequestType {

        /// <summary>
        /// Serialized under the element name AccessConfig_AccountingMethodConfigurationPayload,
        /// which differs from the AccessConfigSchema_ prefix of the Get response. A payload read
        /// from that response has to be copied over as a string; the two types are not
        /// interchangeable.
        /// </summary>
        private string accessConfig_AccountingMethodConfigurationPayloadField;

        /// <remarks/>
        public string AccessConfig_AccountingMethodConfigurationPayload {
            get {
                return this.accessConfig_AccountingMethodConfigurationPayloadField;
            }
            set {
                // A null value leaves the payload element out of the request altogether.
                this.accessConfig_AccountingMethodConfigurationPayloadField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class GetAccessConfigurationResponseType {

        /// <summary>
        /// The access-configuration payload, escaped and unescaped as text in the same way as the
        /// accounting-method payload.
        /// </summary>
        private string accessConfigSchema_AccessConfigurationPayloadField;

        /// <remarks/>
        public string AccessConfigSchema_AccessConfigurationPayload {
            get {
                return this.accessConfigSchema_AccessConfigurationPayloadField;
            }
            set {
                // Null omits the element; otherwise the text is escaped on writing.
                this.accessConfigSchema_AccessConfigurationPayloadField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class SetAccessConfigurationRequestType {

        /// <summary>
        /// The element name again uses the AccessConfig_ prefix, unlike the AccessConfigSchema_
        /// prefix of GetAccessConfigurationResponseType.
        /// </summary>
        private string accessConfig_AccessConfigurationPayloadField;

        /// <remarks/>
        public string AccessConfig_AccessConfigurationPayload {
            get {
                return this.accessConfig_AccessConfigurationPayloadField;
            }
            set {
                // No validation: any string is stored, and null omits the element.
                this.accessConfig_AccessConfigurationPayloadField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1", IsNullable=false)]
    public partial class AccountingMethodConfigurationPayload {

        /// <summary>
        /// Null leaves out the AccountingMethods element, so a payload object can carry only
        /// job-limit settings; nothing here fills it by default.
        /// </summary>
        private AccountingMethodConfigurationPayloadAccountingMethods accountingMethodsField;

        /// <summary>
        /// Likewise optional: a payload with only AccountingMethods set serializes without any
        /// JobLimitsSettings element.
        /// </summary>
        private AccountingMethodConfigurationPayloadJobLimitsSettings jobLimitsSettingsField;

        /// <remarks/>
        public AccountingMethodConfigurationPayloadAccountingMethods AccountingMethods {
            get {
                return this.accountingMethodsField;
            }
            set {
                this.accountingMethodsField = value;
            }
        }

        /// <remarks/>
        public AccountingMethodConfigurationPayloadJobLimitsSettings JobLimitsSettings {
            // Null when the read payload had no JobLimitsSettings element.
            get {
                return this.jobLimitsSettingsField;
            }
            set {
                this.jobLimitsSettingsField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AccountingMethodConfigurationPayloadAccountingMethods {

        /// <summary>
        /// JBA, XSA and FDI are three independent AccountingMethodType values, and each null one is
        /// left out. Example: setting only JBA yields an AccountingMethods element with the single
        /// child JBA.
        /// </summary>
        private AccountingMethodType jBAField;

        /// <summary>
        /// Same type and rules as JBA; the methods share no state, so setting one does not change
        /// another.
        /// </summary>
        private AccountingMethodType xSAField;

        /// <summary>
        /// Written as element FDI when not null, independent of the other two.
        /// </summary>
        private AccountingMethodType fDIField;

        /// <remarks/>
        public AccountingMethodType JBA {
            get {
                // Null when the read XML had no JBA element.
                return this.jBAField;
            }
            set {
                this.jBAField = value;
            }
        }

        /// <remarks/>
        public AccountingMethodType XSA {
            get {
                return this.xSAField;
            }
            set {
                this.xSAField = value;
            }
        }

        /// <remarks/>
        public AccountingMethodType FDI {
            get {
                return this.fDIField;
            }
            set {
                this.fDIField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AccountingMethodType {

        /// <summary>
        /// Written only when AccountingMethodEnabledSpecified is true. Example:
        /// AccountingMethodEnabled = true with the flag left false produces XML with no
        /// AccountingMethodEnabled element.
        /// </summary>
        private bool accountingMethodEnabledField;

        /// <summary>
        /// Marked XmlIgnore, so it is never serialized itself. It starts false, and deserialization
        /// sets it to true when the element was present, so false after a read means the element
        /// was absent, not that the method is disabled.
        /// </summary>
        private bool accountingMethodEnabledSpecifiedField;

        /// <summary>
        /// Validation follows the same pairing: its value is written only together with
        /// ValidationSpecified.
        /// </summary>
        private bool validationField;

        /// <summary>
        /// Must be set to true whenever Validation is assigned, otherwise the assignment is lost on
        /// serialization.
        /// </summary>
        private bool validationSpecifiedField;

        /// <summary>
        /// XmlElement makes each array item a JBAPromptDetails element directly under the method
        /// element, with no wrapper. Two items give two sibling elements, and a null array writes
        /// none.
        /// </summary>
        private JBAPromptDetails[] jBAPromptDetailsField;

        /// <remarks/>
        public bool AccountingMethodEnabled {
            get {
                return this.accountingMethodEnabledField;
            }
            set {
                // Assigning this alone does not mark it for serialization.
                this.accountingMethodEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountingMethodEnabledSpecified {
            get {
                return this.accountingMethodEnabledSpecifiedField;
            }
            set {
                this.accountingMethodEnabledSpecifiedField = value;
            }
        }

        /// <remarks/>
        public bool Validation {
            get {
                return this.validationField;
            }
            set {
                this.validationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidationSpecified {
            get {
                return this.validationSpecifiedField;
            }
            set {
                this.validationSpecifiedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("JBAPromptDetails")]
        public JBAPromptDetails[] JBAPromptDetails {
            get {
                return this.jBAPromptDetailsField;
            }
            set {
                this.jBAPromptDetailsField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class JBAPromptDetails {

        /// <summary>
        /// A null DefaultValue omits the element; an empty string writes an empty one.
        /// </summary>
        private string defaultValueField;

        /// <summary>
        /// Sent only when DisplayPromptSpecified is true.
        /// </summary>
        private bool displayPromptField;

        /// <summary>
        /// Starts false and is set by deserialization when DisplayPrompt was present.
        /// </summary>
        private bool displayPromptSpecifiedField;

        /// <summary>
        /// Free text with no length or content check here.
        /// </summary>
        private string labelField;

        /// <summary>
        /// An int defaulting to 0; without PromptIndexSpecified no index is sent. Example:
        /// PromptIndex = 2 with the flag false serializes no PromptIndex element.
        /// </summary>
        private int promptIndexField;

        /// <summary>
        /// Set it to true together with PromptIndex; it is also how a reader tells a read 0 from an
        /// absent index.
        /// </summary>
        private bool promptIndexSpecifiedField;

        /// <summary>
        /// Paired with MaskEntriesSpecified in the same way as DisplayPrompt.
        /// </summary>
        private bool maskEntriesField;

        /// <summary>
        /// False means MaskEntries is neither written nor was read.
        /// </summary>
        private bool maskEntriesSpecifiedField;

        /// <remarks/>
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }

        /// <remarks/>
        public bool DisplayPrompt {
            get {
                return this.displayPromptField;
            }
            set {
                this.displayPromptField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayPromptSpecified {
            get {
                return this.displayPromptSpecifiedField;
            }
            set {
                this.displayPromptSpecifiedField = value;
            }
        }

        /// <remarks/>
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }

        /// <remarks/>
        public int PromptIndex {
            get {
                return this.promptIndexField;
            }
            set {
                // Holds any int, negative included; no range is checked here.
                this.promptIndexField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromptIndexSpecified {
            get {
                return this.promptIndexSpecifiedField;
            }
            set {
                this.promptIndexSpecifiedField = value;
            }
        }

        /// <remarks/>
        public bool MaskEntries {
            get {
                return this.maskEntriesField;
            }
            set {
                this.maskEntriesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaskEntriesSpecified {
            get {
                return this.maskEntriesSpecifiedField;
            }
            set {
                this.maskEntriesSpecifiedField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AccountingMethodConfigurationPayloadJobLimitsSettings {

        /// <summary>
        /// Plain string with no URL check; null leaves the ServerURL element out.
        /// </summary>
        private string serverURLField;

        /// <summary>
        /// Stored as free text; this type defines no set of allowed values.
        /// </summary>
        private string printErrorHandlingField;

        /// <summary>
        /// A nested element with PrintJob and CopyJob children; null omits it.
        /// </summary>
        private AuthorizationType authorizationTypeField;

        /// <summary>
        /// XmlArrayItem writes a wrapper AdditionalAuthorizationTypes holding one
        /// AdditionalAuthorizationType element per item. For example, two name/value pairs give a
        /// wrapper with two children. A null array writes no wrapper.
        /// </summary>
        private AdditionalAuthorizationType[] additionalAuthorizationTypesField;

        /// <remarks/>
        public string ServerURL {
            get {
                return this.serverURLField;
            }
            set {
                this.serverURLField = value;
            }
        }

        /// <remarks/>
        public string PrintErrorHandling {
            get {
                // Returned as read, with no mapping to any enumeration.
                return this.printErrorHandlingField;
            }
            set {
                this.printErrorHandlingField = value;
            }
        }

        /// <remarks/>
        public AuthorizationType AuthorizationType {
            get {
                return this.authorizationTypeField;
            }
            set {
                // Replacing it replaces both PrintJob and CopyJob at once.
                this.authorizationTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("AdditionalAuthorizationType", IsNullable=false)]
        public AdditionalAuthorizationType[] AdditionalAuthorizationTypes {
            get {
                return this.additionalAuthorizationTypesField;
            }
            set {
                this.additionalAuthorizationTypesField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AuthorizationType {

        /// <summary>
        /// Strings with no fixed set of values in this type; each null one is omitted.
        /// </summary>
        private string printJobField;

        private string copyJobField;

        /// <remarks/>
        public string PrintJob {
            get {
                return this.printJobField;
            }
            set {
                this.printJobField = value;
            }
        }

        /// <remarks/>
        public string CopyJob {
            get {
                return this.copyJobField;
            }
            set {
                this.copyJobField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AdditionalAuthorizationType {

        /// <summary>
        /// One name/value pair; the two strings are kept as given, and each is omitted when null.
        /// </summary>
        private string authorizationNameField;

        private string authorizationValueField;

        /// <remarks/>
        public string AuthorizationName {
            get {
                return this.authorizationNameField;
            }
            set {
                this.authorizationNameField = value;
            }
        }

        /// <remarks/>
        public string AuthorizationValue {
            get {
                return this.authorizationValueField;
            }
            set {
                this.authorizationValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1", IsNullable=false)]
    public partial class AccessConfigurationPayload {

        /// <summary>
        /// The only member of the access-configuration payload; null gives a root element with no
        /// Pathways.
        /// </summary>
        private AccessConfigurationPayloadPathways pathwaysField;

        /// <remarks/>
        public AccessConfigurationPayloadPathways Pathways {
            get {
                return this.pathwaysField;
            }
            set {
                // Assigning null drops all pathways from the serialized payload.
                this.pathwaysField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AccessConfigurationPayloadPathways {

        /// <summary>
        /// Each item becomes a Pathway element directly inside Pathways; three items give three
        /// Pathway children.
        /// </summary>
        private AccessConfigurationPayloadPathwaysPathway[] pathwayField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Pathway")]
        public AccessConfigurationPayloadPathwaysPathway[] Pathway {
            get {
                return this.pathwayField;
            }
            set {
                // A null or empty array here leaves the Pathways element without children.
                this.pathwayField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class AccessConfigurationPayloadPathwaysPathway {

        /// <summary>
        /// Names the pathway; kept as given and omitted when null.
        /// </summary>
        private string pathwayNameField;

        /// <summary>
        /// AccessType is free text here; no value list is enforced.
        /// </summary>
        private string accessTypeField;

        /// <remarks/>
        public string PathwayName {
            get {
                return this.pathwayNameField;
            }
            set {
                this.pathwayNameField = value;
            }
        }

        /// <remarks/>
        public string AccessType {
            get {
                return this.accessTypeField;
            }
            set {
                // The setter stores the value with no check, like every setter in these types.
                this.accessTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/accessconfig/1")]
    public partial class PromptOptionType {
    }

}
