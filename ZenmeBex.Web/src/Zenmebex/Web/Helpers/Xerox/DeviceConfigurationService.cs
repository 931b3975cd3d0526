/*
 * Asks the device for its information with a single SOAP call that takes no input, and models the
 * XML document that describes the device: per-service interface versions and the display canvas
 * size. DeviceConfigurationService posts an empty GetDeviceInformationRequest to Url and returns a
 * response whose Information member is a plain string. DeviceInformation carries its own XML root
 * and namespace, so an XmlSerializer can read it on its own, apart from the SOAP reply. Each
 * per-service version class derives from InterfaceVersionType and adds nothing, so every service
 * version has the same major, minor and revision shape.
 */
namespace ZenmeBex.Web.Helpers.Xerox {
    // Client of the Xerox device configuration service (/webservices/office/device_configuration/1)
    // and the device information document it answers with (XmlStructs.cs holds its version part),
    // with the members XeroxProxy and XeroxLayer use.

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DeviceConfiguration", Namespace="http://www.xerox.com/webservices/office/device_configuration/1")]
    public partial class DeviceConfigurationService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public DeviceConfigurationService() {
            // Defaults to localhost, so callers point Url at the device first. Unlike the
            // registration client, this one derives from the plain SoapHttpClientProtocol and
            // declares no SOAP header, so no security header goes with the request.
            this.Url = "http://localhost/webservices/office/device_configuration/1";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/device_configuration/1/GetDeviceInformation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDeviceInformationResponse", Namespace="http://www.xerox.com/webservices/office/device_configuration/1")]
        public GetDeviceInformationResponse GetDeviceInformation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/office/device_configuration/1")] GetDeviceInformationRequest GetDeviceInformationRequest) {
            // The request object has no members, so the body is an empty
            // GetDeviceInformationRequest element. Invoke finds the operation by this name and
            // throws SoapException on a device fault.
            object[] results = this.Invoke("GetDeviceInformation", new object[] {
                        GetDeviceInformationRequest});
            // Index zero holds the deserialized response; its Information is null when that
            // element is absent.
            return ((GetDeviceInformationResponse)(results[0]));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/device_configuration/1")]
    public partial class GetDeviceInformationRequest {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/device_configuration/1")]
    public partial class GetDeviceInformationResponse {

        /// <summary>
        /// Holds the device information as text, not as typed objects. The SOAP call does not fill
        /// DeviceInformation, so getting typed values means parsing this string, for example with
        /// an XmlSerializer built for DeviceInformation.
        /// </summary>
        private string informationField;

        /// <remarks/>
        public string Information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1", IsNullable=false)]
    public partial class DeviceInformation {

        /// <summary>
        /// Maps the element called version, which holds the per-service interface versions; it is
        /// null when the document has no version element.
        /// </summary>
        private DeviceInformationVersion versionField;

        /// <summary>
        /// Maps the element called display. Reading display.canvasSize throws
        /// NullReferenceException when either level is absent from the document.
        /// </summary>
        private DeviceInformationDisplay displayField;

        /// <remarks/>
        public DeviceInformationVersion version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        public DeviceInformationDisplay display {
            get {
                return this.displayField;
            }
            set {
                this.displayField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationDisplay {

        /// <summary>
        /// The canvas size is the only display detail modeled here; XmlSerializer skips any other
        /// children of the display element without failing.
        /// </summary>
        private DeviceInformationDisplayCanvasSize canvasSizeField;

        /// <remarks/>
        public DeviceInformationDisplayCanvasSize canvasSize {
            // Null when the display element has no canvasSize child, even if display itself is
            // present.
            get {
                return this.canvasSizeField;
            }
            set {
                this.canvasSizeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationDisplayCanvasSize {

        /// <summary>
        /// Both dimensions are plain int, not nullable, so a missing width or height element leaves
        /// the value at 0; it does not fail. For example, a canvas element with only a width of 800
        /// reads as 800 by 0.
        /// </summary>
        private int widthField;

        /// <summary>
        /// Parsed as a 32-bit integer. Text that is not a whole number, such as 480.5, makes the
        /// whole deserialization throw InvalidOperationException.
        /// </summary>
        private int heightField;

        /// <remarks/>
        public int width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        /// <remarks/>
        public int height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class InterfaceVersionType {

        /// <summary>
        /// Base shape shared by every per-service version class in this file, from RegistrationWS
        /// through DiagnosticsWS. Those subclasses add no members; they differ only in type, so
        /// each version element keeps its own anonymous schema type while reading the same three
        /// fields.
        /// </summary>
        private short majorVersionField;

        /// <summary>
        /// All three parts are short, so each one accepts values from -32768 to 32767. Elements
        /// MajorVersion 1, MinorVersion 5 and Revision 2 read as 1, 5 and 2, while a part above
        /// 32767 makes deserialization throw.
        /// </summary>
        private short minorVersionField;

        /// <summary>
        /// Like the other two parts, Revision stays 0 when its element is absent, so a missing part
        /// cannot be told apart from an explicit zero.
        /// </summary>
        private short revisionField;

        /// <remarks/>
        public short MajorVersion {
            // Element names are written with the capital letters shown, unlike the lower-case
            // members of DeviceInformation and canvasSize.
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }

        /// <remarks/>
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }

        /// <remarks/>
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionRegistrationWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionSessionWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionScanWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionAccessConfigWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionUiConfigWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionConnectivityConfigWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionSecurityConfigWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionScanTemplateMgmtWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionConvenienceAuthWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionCopyWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionMassStorageWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionCardReaderWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionJobManagementWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionJobLimitsWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionJobLimitsDeviceClientWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionConvenienceAuthClientWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionOffboxValidationClientWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionSendCardDataDeviceClientWS : InterfaceVersionType {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/office/cui/deviceinformation/1")]
    public partial class DeviceInformationVersionDiagnosticsWS : InterfaceVersionType {
    }

}
