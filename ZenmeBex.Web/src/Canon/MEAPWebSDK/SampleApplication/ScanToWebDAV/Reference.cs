namespace Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.ComponentModel;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class JobInstructionParams {
        private string jobNameField;

        private bool optionalInstructionParamsFidelityField;

        private System.Nullable<ReturnTiming> returnTimingField;

        private bool returnTimingFieldSpecified;

        private System.Nullable<ContinuousScan> continuousScanField;

        private bool continuousScanFieldSpecified;

        private System.Nullable<Sides> sidesField;

        private bool sidesFieldSpecified;

        private System.Nullable<Resolution> resolutionField;

        private bool resolutionFieldSpecified;

        private System.Nullable<Color> colorField;

        private bool colorFieldSpecified;

        private System.Nullable<int> magnificationField;

        private bool magnificationFieldSpecified;

        private System.Nullable<DocumentFormat> documentFormatField;

        private bool documentFormatFieldSpecified;

        private System.Nullable<bool> divideIntoPagesField;

        private bool divideIntoPagesFieldSpecified;

        private System.Nullable<DensityAdjustment> densityAdjustmentField;

        private bool densityAdjustmentFieldSpecified;

        private System.Nullable<BackgroundAdjustment> backgroundAdjustmentField;

        private bool backgroundAdjustmentFieldSpecified;

        private System.Nullable<DensityAdjustment> backgroundAdjustmentAllField;

        private bool backgroundAdjustmentAllFieldSpecified;

        private BackgroundAdjustmentRGB backgroundAdjustmentRGBField;

        private System.Nullable<ImageMode> imageModeField;

        private bool imageModeFieldSpecified;

        private System.Nullable<MixedSize> mixedSizeField;

        private bool mixedSizeFieldSpecified;

        private System.Nullable<bool> finishedStampField;

        private bool finishedStampFieldSpecified;

        private System.Nullable<bool> previewField;

        private bool previewFieldSpecified;

        private System.Nullable<FrameErase> frameEraseField;

        private bool frameEraseFieldSpecified;

        private SheetFrameEraseSettings sheetFrameEraseSettingsField;

        private BookFrameEraseSettings bookFrameEraseSettingsField;

        private PunchFrameEraseSettings punchFrameEraseSettingsField;

        private PDFFilter[] pdfFiltersField;

        private System.Nullable<PDFPassword> pdfPasswordField;

        private bool pdfPasswordFieldSpecified;

        private PDFEncryption40RC4Settings pdfEncryption40RC4SettingsField;

        private PDFEncryption128RC4Settings pdfEncryption128RC4SettingsField;

        private PDFEncryption128AESSettings pdfEncryption128AESSettingsField;

        private PDFEncryption256AESSettings pdfEncryption256AESSettingsField;

        private XPSFilter[] xpsFiltersField;

        private OOXMLFilters ooxmlFiltersField;

        private System.Nullable<ScanSize> scanSizeField;

        private bool scanSizeFieldSpecified;

        private System.Nullable<ContentOrientation> contentOrientationField;

        private bool contentOrientationFieldSpecified;

        private System.Nullable<ScanSize> recordSizeField;

        private bool recordSizeFieldSpecified;

        private WebDAVSettings webdavSettingsField;

        private System.Nullable<bool> displayForSendingField;

        private bool displayForSendingFieldSpecified;

        private HttpLogSettings httpLogSettingsField;

        private string userDefinedForHttpLogField;

        private string userDefinedForDocumentAttributeField;

        /// <remarks/>
        public string jobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }

        /// <remarks/>
        public bool optionalInstructionParamsFidelity {
            get {
                return this.optionalInstructionParamsFidelityField;
            }
            set {
                this.optionalInstructionParamsFidelityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<ReturnTiming> returnTiming {
            get {
                return this.returnTimingField;
            }
            set {
                this.returnTimingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnTimingSpecified {
            get {
                return this.returnTimingFieldSpecified;
            }
            set {
                this.returnTimingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<ContinuousScan> continuousScan {
            get {
                return this.continuousScanField;
            }
            set {
                this.continuousScanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuousScanSpecified {
            get {
                return this.continuousScanFieldSpecified;
            }
            set {
                this.continuousScanFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<Sides> sides {
            get {
                return this.sidesField;
            }
            set {
                this.sidesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sidesSpecified {
            get {
                return this.sidesFieldSpecified;
            }
            set {
                this.sidesFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<Resolution> resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resolutionSpecified {
            get {
                return this.resolutionFieldSpecified;
            }
            set {
                this.resolutionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<Color> color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified {
            get {
                return this.colorFieldSpecified;
            }
            set {
                this.colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> magnification {
            get {
                return this.magnificationField;
            }
            set {
                this.magnificationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magnificationSpecified {
            get {
                return this.magnificationFieldSpecified;
            }
            set {
                this.magnificationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<DocumentFormat> documentFormat {
            get {
                return this.documentFormatField;
            }
            set {
                this.documentFormatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool documentFormatSpecified {
            get {
                return this.documentFormatFieldSpecified;
            }
            set {
                this.documentFormatFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<bool> divideIntoPages {
            get {
                return this.divideIntoPagesField;
            }
            set {
                this.divideIntoPagesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool divideIntoPagesSpecified {
            get {
                return this.divideIntoPagesFieldSpecified;
            }
            set {
                this.divideIntoPagesFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<DensityAdjustment> densityAdjustment {
            get {
                return this.densityAdjustmentField;
            }
            set {
                this.densityAdjustmentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densityAdjustmentSpecified {
            get {
                return this.densityAdjustmentFieldSpecified;
            }
            set {
                this.densityAdjustmentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<BackgroundAdjustment> backgroundAdjustment {
            get {
                return this.backgroundAdjustmentField;
            }
            set {
                this.backgroundAdjustmentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundAdjustmentSpecified {
            get {
                return this.backgroundAdjustmentFieldSpecified;
            }
            set {
                this.backgroundAdjustmentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<DensityAdjustment> backgroundAdjustmentAll {
            get {
                return this.backgroundAdjustmentAllField;
            }
            set {
                this.backgroundAdjustmentAllField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundAdjustmentAllSpecified {
            get {
                return this.backgroundAdjustmentAllFieldSpecified;
            }
            set {
                this.backgroundAdjustmentAllFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public BackgroundAdjustmentRGB backgroundAdjustmentRGB {
            get {
                return this.backgroundAdjustmentRGBField;
            }
            set {
                this.backgroundAdjustmentRGBField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<ImageMode> imageMode {
            get {
                return this.imageModeField;
            }
            set {
                this.imageModeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool imageModeSpecified {
            get {
                return this.imageModeFieldSpecified;
            }
            set {
                this.imageModeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<MixedSize> mixedSize {
            get {
                return this.mixedSizeField;
            }
            set {
                this.mixedSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mixedSizeSpecified {
            get {
                return this.mixedSizeFieldSpecified;
            }
            set {
                this.mixedSizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<bool> finishedStamp {
            get {
                return this.finishedStampField;
            }
            set {
                this.finishedStampField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool finishedStampSpecified {
            get {
                return this.finishedStampFieldSpecified;
            }
            set {
                this.finishedStampFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<bool> preview {
            get {
                return this.previewField;
            }
            set {
                this.previewField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previewSpecified {
            get {
                return this.previewFieldSpecified;
            }
            set {
                this.previewFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<FrameErase> frameErase {
            get {
                return this.frameEraseField;
            }
            set {
                this.frameEraseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frameEraseSpecified {
            get {
                return this.frameEraseFieldSpecified;
            }
            set {
                this.frameEraseFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public SheetFrameEraseSettings sheetFrameEraseSettings {
            get {
                return this.sheetFrameEraseSettingsField;
            }
            set {
                this.sheetFrameEraseSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public BookFrameEraseSettings bookFrameEraseSettings {
            get {
                return this.bookFrameEraseSettingsField;
            }
            set {
                this.bookFrameEraseSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public PunchFrameEraseSettings punchFrameEraseSettings {
            get {
                return this.punchFrameEraseSettingsField;
            }
            set {
                this.punchFrameEraseSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pdfFilter", IsNullable = false)]
        public PDFFilter[] pdfFilters {
            get {
                return this.pdfFiltersField;
            }
            set {
                this.pdfFiltersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<PDFPassword> pdfPassword {
            get {
                return this.pdfPasswordField;
            }
            set {
                this.pdfPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pdfPasswordSpecified {
            get {
                return this.pdfPasswordFieldSpecified;
            }
            set {
                this.pdfPasswordFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public PDFEncryption40RC4Settings pdfEncryption40RC4Settings {
            get {
                return this.pdfEncryption40RC4SettingsField;
            }
            set {
                this.pdfEncryption40RC4SettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public PDFEncryption128RC4Settings pdfEncryption128RC4Settings {
            get {
                return this.pdfEncryption128RC4SettingsField;
            }
            set {
                this.pdfEncryption128RC4SettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public PDFEncryption128AESSettings pdfEncryption128AESSettings {
            get {
                return this.pdfEncryption128AESSettingsField;
            }
            set {
                this.pdfEncryption128AESSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public PDFEncryption256AESSettings pdfEncryption256AESSettings {
            get {
                return this.pdfEncryption256AESSettingsField;
            }
            set {
                this.pdfEncryption256AESSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("xpsFilter", IsNullable = false)]
        public XPSFilter[] xpsFilters {
            get {
                return this.xpsFiltersField;
            }
            set {
                this.xpsFiltersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public OOXMLFilters ooxmlFilters {
            get {
                return this.ooxmlFiltersField;
            }
            set {
                this.ooxmlFiltersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<ScanSize> scanSize {
            get {
                return this.scanSizeField;
            }
            set {
                this.scanSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scanSizeSpecified {
            get {
                return this.scanSizeFieldSpecified;
            }
            set {
                this.scanSizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<ContentOrientation> contentOrientation {
            get {
                return this.contentOrientationField;
            }
            set {
                this.contentOrientationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contentOrientationSpecified {
            get {
                return this.contentOrientationFieldSpecified;
            }
            set {
                this.contentOrientationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<ScanSize> recordSize {
            get {
                return this.recordSizeField;
            }
            set {
                this.recordSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recordSizeSpecified {
            get {
                return this.recordSizeFieldSpecified;
            }
            set {
                this.recordSizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public WebDAVSettings webdavSettings {
            get {
                return this.webdavSettingsField;
            }
            set {
                this.webdavSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<bool> displayForSending {
            get {
                return this.displayForSendingField;
            }
            set {
                this.displayForSendingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displayForSendingSpecified {
            get {
                return this.displayForSendingFieldSpecified;
            }
            set {
                this.displayForSendingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public HttpLogSettings httpLogSettings {
            get {
                return this.httpLogSettingsField;
            }
            set {
                this.httpLogSettingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userDefinedForHttpLog {
            get {
                return this.userDefinedForHttpLogField;
            }
            set {
                this.userDefinedForHttpLogField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userDefinedForDocumentAttribute {
            get {
                return this.userDefinedForDocumentAttributeField;
            }
            set {
                this.userDefinedForDocumentAttributeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class BackgroundAdjustmentRGB {
        private DensityAdjustment redField;

        private DensityAdjustment greenField;

        private DensityAdjustment blueField;

        /// <remarks/>
        public DensityAdjustment red {
            get {
                return this.redField;
            }
            set {
                this.redField = value;
            }
        }

        /// <remarks/>
        public DensityAdjustment green {
            get {
                return this.greenField;
            }
            set {
                this.greenField = value;
            }
        }

        /// <remarks/>
        public DensityAdjustment blue {
            get {
                return this.blueField;
            }
            set {
                this.blueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class JobNotification {
        private string jobIdField;

        private string jobNameField;

        private string jobOriginatingUserNameField;

        private JobState jobStateField;

        private JobStateReason[] jobStateReasonsField;

        /// <remarks/>
        public string jobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }

        /// <remarks/>
        public string jobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }

        /// <remarks/>
        public string jobOriginatingUserName {
            get {
                return this.jobOriginatingUserNameField;
            }
            set {
                this.jobOriginatingUserNameField = value;
            }
        }

        /// <remarks/>
        public JobState jobState {
            get {
                return this.jobStateField;
            }
            set {
                this.jobStateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("jobStateReason", IsNullable = false)]
        public JobStateReason[] jobStateReasons {
            get {
                return this.jobStateReasonsField;
            }
            set {
                this.jobStateReasonsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class JobNotify {
        private JobNotification jobNotificationField;

        /// <remarks/>
        public JobNotification jobNotification {
            get {
                return this.jobNotificationField;
            }
            set {
                this.jobNotificationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class HttpLogSettingsAny {
        private string uriField;

        private string cookieField;

        private string certificateValidationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string uri {
            get {
                return this.uriField;
            }
            set {
                this.uriField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string cookie {
            get {
                return this.cookieField;
            }
            set {
                this.cookieField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string certificateValidation {
            get {
                return this.certificateValidationField;
            }
            set {
                this.certificateValidationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class WebDAVSettingsAny {
        private string hostField;

        private string fileNameField;

        private string userNameField;

        private string passwordField;

        private string directoryField;

        private string documentAttributeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string directory {
            get {
                return this.directoryField;
            }
            set {
                this.directoryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string documentAttribute {
            get {
                return this.documentAttributeField;
            }
            set {
                this.documentAttributeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class OOXMLFiltersAny {
        private string[] ooxmlFilterField;

        private string[] languageForSearchableField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ooxmlFilter", IsNullable = true)]
        public string[] ooxmlFilter {
            get {
                return this.ooxmlFilterField;
            }
            set {
                this.ooxmlFilterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languageForSearchable", IsNullable = true)]
        public string[] languageForSearchable {
            get {
                return this.languageForSearchableField;
            }
            set {
                this.languageForSearchableField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class PDFEncryption256AESSettingsAny {
        private string userPasswordEnabledField;

        private string userPasswordField;

        private string ownerPasswordEnabledField;

        private string ownerPasswordField;

        private string printingAllowedField;

        private string changesAllowedField;

        private string copyContentsEnabledField;

        private string textAccessEnabledField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string textAccessEnabled {
            get {
                return this.textAccessEnabledField;
            }
            set {
                this.textAccessEnabledField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class PDFEncryption128AESSettingsAny {
        private string userPasswordEnabledField;

        private string userPasswordField;

        private string ownerPasswordEnabledField;

        private string ownerPasswordField;

        private string printingAllowedField;

        private string changesAllowedField;

        private string copyContentsEnabledField;

        private string textAccessEnabledField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string textAccessEnabled {
            get {
                return this.textAccessEnabledField;
            }
            set {
                this.textAccessEnabledField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public partial class PDFEncryption128RC4SettingsAny {
        private string userPasswordEnabledField;

        private string userPasswordField;

        private string ownerPasswordEnabledField;

        private string ownerPasswordField;

        private string printingAllowedField;

        private string changesAllowedField;

        private string copyContentsEnabledField;

        private string textAccessEnabledField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string textAccessEnabled {
            get {
                return this.textAccessEnabledField;
            }
            set {
                this.textAccessEnabledField = value;
            }
        }
    }
}
