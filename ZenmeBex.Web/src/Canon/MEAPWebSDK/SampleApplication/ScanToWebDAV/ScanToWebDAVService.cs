using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System;

namespace Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class PDFEncryption40RC4SettingsAny {
        
        private string userPasswordEnabledField;
        
        private string userPasswordField;
        
        private string ownerPasswordEnabledField;
        
        private string ownerPasswordField;
        
        private string printingAllowedField;
        
        private string changesAllowedField;
        
        private string copyContentsEnabledField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class PunchFrameEraseSettingsAny {
        
        private string partField;
        
        private string rangeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class BookFrameEraseSettingsAny {
        
        private string topField;
        
        private string leftField;
        
        private string centerField;
        
        private string rightField;
        
        private string bottomField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string top {
            get {
                return this.topField;
            }
            set {
                this.topField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string left {
            get {
                return this.leftField;
            }
            set {
                this.leftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string right {
            get {
                return this.rightField;
            }
            set {
                this.rightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bottom {
            get {
                return this.bottomField;
            }
            set {
                this.bottomField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class SheetFrameEraseSettingsAny {
        
        private string topField;
        
        private string leftField;
        
        private string rightField;
        
        private string bottomField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string top {
            get {
                return this.topField;
            }
            set {
                this.topField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string left {
            get {
                return this.leftField;
            }
            set {
                this.leftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string right {
            get {
                return this.rightField;
            }
            set {
                this.rightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bottom {
            get {
                return this.bottomField;
            }
            set {
                this.bottomField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class BackgroundAdjustmentRGBAny {
        
        private string redField;
        
        private string greenField;
        
        private string blueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string red {
            get {
                return this.redField;
            }
            set {
                this.redField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string green {
            get {
                return this.greenField;
            }
            set {
                this.greenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string blue {
            get {
                return this.blueField;
            }
            set {
                this.blueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class ChangedJobInstructionParams {
        
        private string jobNameField;
        
        private string optionalInstructionParamsFidelityField;
        
        private string returnTimingField;
        
        private string continuousScanField;
        
        private string sidesField;
        
        private string resolutionField;
        
        private string colorField;
        
        private string magnificationField;
        
        private string documentFormatField;
        
        private string divideIntoPagesField;
        
        private string densityAdjustmentField;
        
        private string backgroundAdjustmentField;
        
        private string backgroundAdjustmentAllField;
        
        private BackgroundAdjustmentRGBAny backgroundAdjustmentRGBField;
        
        private string imageModeField;
        
        private string mixedSizeField;
        
        private string finishedStampField;
        
        private string previewField;
        
        private string frameEraseField;
        
        private SheetFrameEraseSettingsAny sheetFrameEraseSettingsField;
        
        private BookFrameEraseSettingsAny bookFrameEraseSettingsField;
        
        private PunchFrameEraseSettingsAny punchFrameEraseSettingsField;
        
        private string[] pdfFiltersField;
        
        private string pdfPasswordField;
        
        private PDFEncryption40RC4SettingsAny pdfEncryption40RC4SettingsField;
        
        private PDFEncryption128RC4SettingsAny pdfEncryption128RC4SettingsField;
        
        private PDFEncryption128AESSettingsAny pdfEncryption128AESSettingsField;
        
        private PDFEncryption256AESSettingsAny pdfEncryption256AESSettingsField;
        
        private string[] xpsFiltersField;
        
        private OOXMLFiltersAny ooxmlFiltersField;
        
        private string scanSizeField;
        
        private string contentOrientationField;
        
        private string recordSizeField;
        
        private WebDAVSettingsAny webdavSettingsField;
        
        private string displayForSendingField;
        
        private HttpLogSettingsAny httpLogSettingsField;
        
        private string userDefinedForHttpLogField;
        
        private string userDefinedForDocumentAttributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string jobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string optionalInstructionParamsFidelity {
            get {
                return this.optionalInstructionParamsFidelityField;
            }
            set {
                this.optionalInstructionParamsFidelityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string returnTiming {
            get {
                return this.returnTimingField;
            }
            set {
                this.returnTimingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string continuousScan {
            get {
                return this.continuousScanField;
            }
            set {
                this.continuousScanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sides {
            get {
                return this.sidesField;
            }
            set {
                this.sidesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string magnification {
            get {
                return this.magnificationField;
            }
            set {
                this.magnificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string documentFormat {
            get {
                return this.documentFormatField;
            }
            set {
                this.documentFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string divideIntoPages {
            get {
                return this.divideIntoPagesField;
            }
            set {
                this.divideIntoPagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string densityAdjustment {
            get {
                return this.densityAdjustmentField;
            }
            set {
                this.densityAdjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string backgroundAdjustment {
            get {
                return this.backgroundAdjustmentField;
            }
            set {
                this.backgroundAdjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string backgroundAdjustmentAll {
            get {
                return this.backgroundAdjustmentAllField;
            }
            set {
                this.backgroundAdjustmentAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BackgroundAdjustmentRGBAny backgroundAdjustmentRGB {
            get {
                return this.backgroundAdjustmentRGBField;
            }
            set {
                this.backgroundAdjustmentRGBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string imageMode {
            get {
                return this.imageModeField;
            }
            set {
                this.imageModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mixedSize {
            get {
                return this.mixedSizeField;
            }
            set {
                this.mixedSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string finishedStamp {
            get {
                return this.finishedStampField;
            }
            set {
                this.finishedStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string preview {
            get {
                return this.previewField;
            }
            set {
                this.previewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string frameErase {
            get {
                return this.frameEraseField;
            }
            set {
                this.frameEraseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SheetFrameEraseSettingsAny sheetFrameEraseSettings {
            get {
                return this.sheetFrameEraseSettingsField;
            }
            set {
                this.sheetFrameEraseSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BookFrameEraseSettingsAny bookFrameEraseSettings {
            get {
                return this.bookFrameEraseSettingsField;
            }
            set {
                this.bookFrameEraseSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PunchFrameEraseSettingsAny punchFrameEraseSettings {
            get {
                return this.punchFrameEraseSettingsField;
            }
            set {
                this.punchFrameEraseSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pdfFilter")]
        public string[] pdfFilters {
            get {
                return this.pdfFiltersField;
            }
            set {
                this.pdfFiltersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pdfPassword {
            get {
                return this.pdfPasswordField;
            }
            set {
                this.pdfPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PDFEncryption40RC4SettingsAny pdfEncryption40RC4Settings {
            get {
                return this.pdfEncryption40RC4SettingsField;
            }
            set {
                this.pdfEncryption40RC4SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PDFEncryption128RC4SettingsAny pdfEncryption128RC4Settings {
            get {
                return this.pdfEncryption128RC4SettingsField;
            }
            set {
                this.pdfEncryption128RC4SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PDFEncryption128AESSettingsAny pdfEncryption128AESSettings {
            get {
                return this.pdfEncryption128AESSettingsField;
            }
            set {
                this.pdfEncryption128AESSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PDFEncryption256AESSettingsAny pdfEncryption256AESSettings {
            get {
                return this.pdfEncryption256AESSettingsField;
            }
            set {
                this.pdfEncryption256AESSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("xpsFilter")]
        public string[] xpsFilters {
            get {
                return this.xpsFiltersField;
            }
            set {
                this.xpsFiltersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OOXMLFiltersAny ooxmlFilters {
            get {
                return this.ooxmlFiltersField;
            }
            set {
                this.ooxmlFiltersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string scanSize {
            get {
                return this.scanSizeField;
            }
            set {
                this.scanSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contentOrientation {
            get {
                return this.contentOrientationField;
            }
            set {
                this.contentOrientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string recordSize {
            get {
                return this.recordSizeField;
            }
            set {
                this.recordSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public WebDAVSettingsAny webdavSettings {
            get {
                return this.webdavSettingsField;
            }
            set {
                this.webdavSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string displayForSending {
            get {
                return this.displayForSendingField;
            }
            set {
                this.displayForSendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public HttpLogSettingsAny httpLogSettings {
            get {
                return this.httpLogSettingsField;
            }
            set {
                this.httpLogSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userDefinedForHttpLog {
            get {
                return this.userDefinedForHttpLogField;
            }
            set {
                this.userDefinedForHttpLogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userDefinedForDocumentAttribute {
            get {
                return this.userDefinedForDocumentAttributeField;
            }
            set {
                this.userDefinedForDocumentAttributeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class ChangedJobInstruction {
        
        private ChangedJobInstructionParams jobInstructionParamsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ChangedJobInstructionParams jobInstructionParams {
            get {
                return this.jobInstructionParamsField;
            }
            set {
                this.jobInstructionParamsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class ChangedInstructionParams {
        
        private ChangedJobInstruction jobInstructionField;
        
        private string jobIdField;
        
        private string requestingUserNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ChangedJobInstruction jobInstruction {
            get {
                return this.jobInstructionField;
            }
            set {
                this.jobInstructionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string jobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string requestingUserName {
            get {
                return this.requestingUserNameField;
            }
            set {
                this.requestingUserNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class JobResponseParams {
        
        private ResultCode resultCodeField;
        
        private string jobIdField;
        
        private ChangedInstructionParams changedInstructionParamsField;
        
        public ResultCode resultCode {
            get {
                return this.resultCodeField;
            }
            set {
                this.resultCodeField = value;
            }
        }
        
        public string jobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ChangedInstructionParams changedInstructionParams {
            get {
                return this.changedInstructionParamsField;
            }
            set {
                this.changedInstructionParamsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class HttpLogSettings {
        
        private string uriField;
        
        private string cookieField;
        
        private System.Nullable<bool> certificateValidationField;
        
        private bool certificateValidationFieldSpecified;
        
        public string uri {
            get {
                return this.uriField;
            }
            set {
                this.uriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string cookie {
            get {
                return this.cookieField;
            }
            set {
                this.cookieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> certificateValidation {
            get {
                return this.certificateValidationField;
            }
            set {
                this.certificateValidationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool certificateValidationSpecified {
            get {
                return this.certificateValidationFieldSpecified;
            }
            set {
                this.certificateValidationFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class WebDAVSettings {
        
        private string hostField;
        
        private string fileNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string directoryField;
        
        private System.Nullable<bool> documentAttributeField;
        
        private bool documentAttributeFieldSpecified;
        
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string directory {
            get {
                return this.directoryField;
            }
            set {
                this.directoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> documentAttribute {
            get {
                return this.documentAttributeField;
            }
            set {
                this.documentAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool documentAttributeSpecified {
            get {
                return this.documentAttributeFieldSpecified;
            }
            set {
                this.documentAttributeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class OOXMLFilters {
        
        private OOXMLFilter[] ooxmlFilterField;
        
        private System.Nullable<LanguageForSearchable> languageForSearchableField;
        
        private bool languageForSearchableFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("ooxmlFilter")]
        public OOXMLFilter[] ooxmlFilter {
            get {
                return this.ooxmlFilterField;
            }
            set {
                this.ooxmlFilterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<LanguageForSearchable> languageForSearchable {
            get {
                return this.languageForSearchableField;
            }
            set {
                this.languageForSearchableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool languageForSearchableSpecified {
            get {
                return this.languageForSearchableFieldSpecified;
            }
            set {
                this.languageForSearchableFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class PDFEncryption256AESSettings {
        
        private bool userPasswordEnabledField;
        
        private string userPasswordField;
        
        private bool ownerPasswordEnabledField;
        
        private string ownerPasswordField;
        
        private System.Nullable<PrintingAllowed> printingAllowedField;
        
        private bool printingAllowedFieldSpecified;
        
        private System.Nullable<ChangesAllowed256bit> changesAllowedField;
        
        private bool changesAllowedFieldSpecified;
        
        private System.Nullable<bool> copyContentsEnabledField;
        
        private bool copyContentsEnabledFieldSpecified;
        
        private System.Nullable<bool> textAccessEnabledField;
        
        private bool textAccessEnabledFieldSpecified;
        
        public bool userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }
        
        public bool ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<PrintingAllowed> printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printingAllowedSpecified {
            get {
                return this.printingAllowedFieldSpecified;
            }
            set {
                this.printingAllowedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<ChangesAllowed256bit> changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changesAllowedSpecified {
            get {
                return this.changesAllowedFieldSpecified;
            }
            set {
                this.changesAllowedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copyContentsEnabledSpecified {
            get {
                return this.copyContentsEnabledFieldSpecified;
            }
            set {
                this.copyContentsEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> textAccessEnabled {
            get {
                return this.textAccessEnabledField;
            }
            set {
                this.textAccessEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textAccessEnabledSpecified {
            get {
                return this.textAccessEnabledFieldSpecified;
            }
            set {
                this.textAccessEnabledFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class PDFEncryption128AESSettings {
        
        private bool userPasswordEnabledField;
        
        private string userPasswordField;
        
        private bool ownerPasswordEnabledField;
        
        private string ownerPasswordField;
        
        private System.Nullable<PrintingAllowed> printingAllowedField;
        
        private bool printingAllowedFieldSpecified;
        
        private System.Nullable<ChangesAllowed128bit> changesAllowedField;
        
        private bool changesAllowedFieldSpecified;
        
        private System.Nullable<bool> copyContentsEnabledField;
        
        private bool copyContentsEnabledFieldSpecified;
        
        private System.Nullable<bool> textAccessEnabledField;
        
        private bool textAccessEnabledFieldSpecified;
        
        public bool userPasswordEnabled {
            get {
                return this.userPasswordEnabledField;
            }
            set {
                this.userPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
            }
        }
        
        public bool ownerPasswordEnabled {
            get {
                return this.ownerPasswordEnabledField;
            }
            set {
                this.ownerPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ownerPassword {
            get {
                return this.ownerPasswordField;
            }
            set {
                this.ownerPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<PrintingAllowed> printingAllowed {
            get {
                return this.printingAllowedField;
            }
            set {
                this.printingAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printingAllowedSpecified {
            get {
                return this.printingAllowedFieldSpecified;
            }
            set {
                this.printingAllowedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<ChangesAllowed128bit> changesAllowed {
            get {
                return this.changesAllowedField;
            }
            set {
                this.changesAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changesAllowedSpecified {
            get {
                return this.changesAllowedFieldSpecified;
            }
            set {
                this.changesAllowedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> copyContentsEnabled {
            get {
                return this.copyContentsEnabledField;
            }
            set {
                this.copyContentsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copyContentsEnabledSpecified {
            get {
                return this.copyContentsEnabledFieldSpecified;
            }
            set {
                this.copyContentsEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> textAccessEnabled {
            get {
                return this.textAccessEnabledField;
            }
            set {
                this.textAccessEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textAccessEnabledSpecified {
            get {
                return this.textAccessEnabledFieldSpecified;
            }
            set {
                this.textAccessEnabledFieldSpecified = value;
            }
        }
    }
}
