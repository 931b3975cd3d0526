/*
 * Defines the XML shapes exchanged with the XConfig-UI service, plus the WS-Addressing header
 * blocks. Through XmlSerializer, each request and response class maps to an element in the
 * XConfig-UI namespace. Pathways and applications travel as nested PathwayType and ApplicationType
 * elements, identified by name and, for applications, by vendor. A class without members
 * serializes to an empty element, so such a request only selects the operation and such a response
 * yields an object with nothing to read. The addressing classes derive from SoapHeader and write
 * their Value as the text of the element that XmlRoot names.
 */
namespace ZenmeBex.Web.Helpers.Xerox {
    // The request and response types of the Xerox XConfig-UI service (XrxUiConfigurationService)
    // and its WS-Addressing headers: the generated types that file lacks, with the members used.
    // GetInterfaceVersionRequestType/ResponseType also serve WSPrintServiceService.

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class PathwayType {

        /// <summary>
        /// The pathway's identifying string, written as a Name child element. The same PathwayType
        /// is nested in the EnumerateApplicationList, Get/SetDefaultPathway and
        /// Get/SetPathwayDefaultApplication types, so a pathway read from one response can be put
        /// into a later request unchanged. A null Name is left out of the XML.
        /// </summary>
        private string nameField;

        /// <remarks/>
        public string Name {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class ApplicationType {

        /// <summary>
        /// Application name, written as a Name child element. Together with Vendor it identifies
        /// the application that is set, or returned, for a pathway. Each string is omitted from the
        /// XML when null.
        /// </summary>
        private string nameField;

        /// <summary>
        /// Vendor is read and written independently of Name. A response without a Vendor element
        /// leaves this field null, so code that reads it needs a null check.
        /// </summary>
        private string vendorField;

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
        public string Vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class EnumeratePathwayListRequestType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class EnumerateApplicationListRequestType {

        /// <summary>
        /// Names the pathway whose applications are listed. When it is null, no Pathway element is
        /// written and the request goes out as an empty element.
        /// </summary>
        private PathwayType pathwayField;

        /// <remarks/>
        public PathwayType Pathway {
            get {
                return this.pathwayField;
            }
            set {
                this.pathwayField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetDefaultPathwayRequestType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetDefaultPathwayResponseType {

        /// <summary>
        /// Filled from the Pathway element of the response. If the response has none, this stays
        /// null, so reading Pathway.Name needs a null check first.
        /// </summary>
        private PathwayType pathwayField;

        /// <remarks/>
        public PathwayType Pathway {
            get {
                return this.pathwayField;
            }
            set {
                this.pathwayField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class SetDefaultPathwayRequestType {

        /// <summary>
        /// The pathway to make the default. Only its Name is sent, since PathwayType has no other
        /// member. The matching response type has no members, so success is known only from the
        /// call returning without a fault.
        /// </summary>
        private PathwayType pathwayField;

        /// <remarks/>
        public PathwayType Pathway {
            get {
                return this.pathwayField;
            }
            set {
                this.pathwayField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class SetDefaultPathwayResponseType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetPathwayDefaultApplicationRequestType {

        /// <summary>
        /// Selects the pathway whose default application is requested. The answer comes back as the
        /// Application member of GetPathwayDefaultApplicationResponseType, which can be null.
        /// </summary>
        private PathwayType pathwayField;

        /// <remarks/>
        public PathwayType Pathway {
            get {
                return this.pathwayField;
            }
            set {
                this.pathwayField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetPathwayDefaultApplicationResponseType {

        /// <summary>
        /// Null when the response carries no Application element. Otherwise it holds the Name and
        /// Vendor reported for the requested pathway.
        /// </summary>
        private ApplicationType applicationField;

        /// <remarks/>
        public ApplicationType Application {
            get {
                return this.applicationField;
            }
            set {
                this.applicationField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class SetPathwayDefaultApplicationRequestType {

        /// <summary>
        /// Pathway and Application are separate sibling elements in this request. Either one left
        /// null is omitted, and the request is still sent.
        /// </summary>
        private PathwayType pathwayField;

        /// <summary>
        /// The application to assign to the pathway, identified by its Name and Vendor as in
        /// ApplicationType.
        /// </summary>
        private ApplicationType applicationField;

        /// <remarks/>
        public PathwayType Pathway {
            get {
                return this.pathwayField;
            }
            set {
                this.pathwayField = value;
            }
        }

        /// <remarks/>
        public ApplicationType Application {
            get {
                return this.applicationField;
            }
            set {
                this.applicationField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class SetPathwayDefaultApplicationResponseType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetDADHDefaultApplicationRequestType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetDADHDefaultApplicationResponseType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class SetDADHDefaultApplicationRequestType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class SetDADHDefaultApplicationResponseType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetInterfaceVersionRequestType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    public partial class GetInterfaceVersionResponseType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    public partial class AttributedURI {

        /// <summary>
        /// Because of XmlText, this string becomes the text content of the enclosing element rather
        /// than a child element. An Address holding a URI therefore serializes as a single Address
        /// element whose text is that URI.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    public partial class EndpointReferenceType : System.Web.Services.Protocols.SoapHeader {

        /// <summary>
        /// Written as an Address child element whose text is AttributedURI.Value. ReplyToType
        /// inherits this member unchanged and only fixes the element name to ReplyTo through its
        /// XmlRoot attribute.
        /// </summary>
        private AttributedURI addressField;

        /// <remarks/>
        public AttributedURI Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    [System.Xml.Serialization.XmlRootAttribute("ReplyTo", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
    public partial class ReplyToType : EndpointReferenceType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    [System.Xml.Serialization.XmlRootAttribute("To", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
    public partial class ToType : System.Web.Services.Protocols.SoapHeader {

        /// <summary>
        /// Text of the To header. XmlRoot names the element To in the addressing namespace, and
        /// XmlText puts this string directly inside it. The SoapHeader base adds its own SOAP
        /// attributes, such as mustUnderstand, to the same element.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    [System.Xml.Serialization.XmlRootAttribute("Action", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
    public partial class ActionType : System.Web.Services.Protocols.SoapHeader {

        /// <summary>
        /// Text of the Action header element, written as its content rather than as a child
        /// element.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    [System.Xml.Serialization.XmlRootAttribute("MessageID", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
    public partial class MessageIdType : System.Web.Services.Protocols.SoapHeader {

        /// <summary>
        /// Text of the MessageID header element, placed directly inside it by XmlText.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    [System.Xml.Serialization.XmlRootAttribute("RelatesTo", Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", IsNullable=false)]
    public partial class Relationship : System.Web.Services.Protocols.SoapHeader {

        /// <summary>
        /// The class is named Relationship, but its XmlRoot attribute writes the element as
        /// RelatesTo. This string is that element's text.
        /// </summary>
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

}
