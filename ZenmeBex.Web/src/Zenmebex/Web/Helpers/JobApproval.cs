using System.Xml.Serialization;

namespace ZenmeBex.Web.Helpers
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class PageSet {
        
        private uint sheetCountField;
        
        private bool sheetCountFieldSpecified;
        
        private uint numOfBWImpressionsThisMediaField;
        
        private bool numOfBWImpressionsThisMediaFieldSpecified;
        
        private uint numOfColorImpressionsThisMediaField;
        
        private bool numOfColorImpressionsThisMediaFieldSpecified;
        
        private uint numOfT3Level1ImpressionsThisMediaField;
        
        private bool numOfT3Level1ImpressionsThisMediaFieldSpecified;
        
        private uint numOfT3Level2ImpressionsThisMediaField;
        
        private bool numOfT3Level2ImpressionsThisMediaFieldSpecified;
        
        private uint numOfT3Level3ImpressionsThisMediaField;
        
        private bool numOfT3Level3ImpressionsThisMediaFieldSpecified;
        
        private uint numOfT2Level1ImpressionsThisMediaField;
        
        private bool numOfT2Level1ImpressionsThisMediaFieldSpecified;
        
        private uint numOfT2Level2ImpressionsThisMediaField;
        
        private bool numOfT2Level2ImpressionsThisMediaFieldSpecified;
        
        private CTMediaCol mediaColField;
        
        public uint SheetCount {
            get {
                return this.sheetCountField;
            }
            set {
                this.sheetCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SheetCountSpecified {
            get {
                return this.sheetCountFieldSpecified;
            }
            set {
                this.sheetCountFieldSpecified = value;
            }
        }
        
        public uint numOfBWImpressionsThisMedia {
            get {
                return this.numOfBWImpressionsThisMediaField;
            }
            set {
                this.numOfBWImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfBWImpressionsThisMediaSpecified {
            get {
                return this.numOfBWImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfBWImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        public uint numOfColorImpressionsThisMedia {
            get {
                return this.numOfColorImpressionsThisMediaField;
            }
            set {
                this.numOfColorImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfColorImpressionsThisMediaSpecified {
            get {
                return this.numOfColorImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfColorImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        public uint numOfT3Level1ImpressionsThisMedia {
            get {
                return this.numOfT3Level1ImpressionsThisMediaField;
            }
            set {
                this.numOfT3Level1ImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfT3Level1ImpressionsThisMediaSpecified {
            get {
                return this.numOfT3Level1ImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfT3Level1ImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        public uint numOfT3Level2ImpressionsThisMedia {
            get {
                return this.numOfT3Level2ImpressionsThisMediaField;
            }
            set {
                this.numOfT3Level2ImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfT3Level2ImpressionsThisMediaSpecified {
            get {
                return this.numOfT3Level2ImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfT3Level2ImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        public uint numOfT3Level3ImpressionsThisMedia {
            get {
                return this.numOfT3Level3ImpressionsThisMediaField;
            }
            set {
                this.numOfT3Level3ImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfT3Level3ImpressionsThisMediaSpecified {
            get {
                return this.numOfT3Level3ImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfT3Level3ImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        public uint numOfT2Level1ImpressionsThisMedia {
            get {
                return this.numOfT2Level1ImpressionsThisMediaField;
            }
            set {
                this.numOfT2Level1ImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfT2Level1ImpressionsThisMediaSpecified {
            get {
                return this.numOfT2Level1ImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfT2Level1ImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        public uint numOfT2Level2ImpressionsThisMedia {
            get {
                return this.numOfT2Level2ImpressionsThisMediaField;
            }
            set {
                this.numOfT2Level2ImpressionsThisMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfT2Level2ImpressionsThisMediaSpecified {
            get {
                return this.numOfT2Level2ImpressionsThisMediaFieldSpecified;
            }
            set {
                this.numOfT2Level2ImpressionsThisMediaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public CTMediaCol MediaCol {
            get {
                return this.mediaColField;
            }
            set {
                this.mediaColField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class ScanPageSet {
        
        private uint imageCountField;
        
        private bool imageCountFieldSpecified;
        
        private uint numOfBWImagesField;
        
        private bool numOfBWImagesFieldSpecified;
        
        private uint numOfColorImagesField;
        
        private bool numOfColorImagesFieldSpecified;
        
        private uint totalSizeOfImagesField;
        
        private bool totalSizeOfImagesFieldSpecified;
        
        private CTImageCol imageColField;
        
        public uint ImageCount {
            get {
                return this.imageCountField;
            }
            set {
                this.imageCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageCountSpecified {
            get {
                return this.imageCountFieldSpecified;
            }
            set {
                this.imageCountFieldSpecified = value;
            }
        }
        
        public uint numOfBWImages {
            get {
                return this.numOfBWImagesField;
            }
            set {
                this.numOfBWImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfBWImagesSpecified {
            get {
                return this.numOfBWImagesFieldSpecified;
            }
            set {
                this.numOfBWImagesFieldSpecified = value;
            }
        }
        
        public uint numOfColorImages {
            get {
                return this.numOfColorImagesField;
            }
            set {
                this.numOfColorImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numOfColorImagesSpecified {
            get {
                return this.numOfColorImagesFieldSpecified;
            }
            set {
                this.numOfColorImagesFieldSpecified = value;
            }
        }
        
        public uint totalSizeOfImages {
            get {
                return this.totalSizeOfImagesField;
            }
            set {
                this.totalSizeOfImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSizeOfImagesSpecified {
            get {
                return this.totalSizeOfImagesFieldSpecified;
            }
            set {
                this.totalSizeOfImagesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public CTImageCol ImageCol {
            get {
                return this.imageColField;
            }
            set {
                this.imageColField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class AcctInfo {
        
        private string acctAttrNameField;
        
        private string acctAttrValueField;
        
        public string AcctAttrName {
            get {
                return this.acctAttrNameField;
            }
            set {
                this.acctAttrNameField = value;
            }
        }
        
        public string AcctAttrValue {
            get {
                return this.acctAttrValueField;
            }
            set {
                this.acctAttrValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class InformationalScreenInfo {
        
        private string informationScreenTitleTextField;
        
        private string informationScreenBodyTextField;
        
        public string InformationScreenTitleText {
            get {
                return this.informationScreenTitleTextField;
            }
            set {
                this.informationScreenTitleTextField = value;
            }
        }
        
        public string InformationScreenBodyText {
            get {
                return this.informationScreenBodyTextField;
            }
            set {
                this.informationScreenBodyTextField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class CopyJobEstimation {
        
        private string copiesField;
        
        private uint numberOfOutputImagesField;
        
        private bool numberOfOutputImagesFieldSpecified;
        
        private uint numberOfOutputSheetsField;
        
        private bool numberOfOutputSheetsFieldSpecified;
        
        private uint numberOfSimplexSheetsField;
        
        private bool numberOfSimplexSheetsFieldSpecified;
        
        private uint numberOfDuplexSheetsField;
        
        private bool numberOfDuplexSheetsFieldSpecified;
        
        private CTFinishings[] finishingsField;
        
        private PageSet[] pageSetField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", DataType="integer")]
        public string Copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
        
        public uint NumberOfOutputImages {
            get {
                return this.numberOfOutputImagesField;
            }
            set {
                this.numberOfOutputImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfOutputImagesSpecified {
            get {
                return this.numberOfOutputImagesFieldSpecified;
            }
            set {
                this.numberOfOutputImagesFieldSpecified = value;
            }
        }
        
        public uint NumberOfOutputSheets {
            get {
                return this.numberOfOutputSheetsField;
            }
            set {
                this.numberOfOutputSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfOutputSheetsSpecified {
            get {
                return this.numberOfOutputSheetsFieldSpecified;
            }
            set {
                this.numberOfOutputSheetsFieldSpecified = value;
            }
        }
        
        public uint NumberOfSimplexSheets {
            get {
                return this.numberOfSimplexSheetsField;
            }
            set {
                this.numberOfSimplexSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfSimplexSheetsSpecified {
            get {
                return this.numberOfSimplexSheetsFieldSpecified;
            }
            set {
                this.numberOfSimplexSheetsFieldSpecified = value;
            }
        }
        
        public uint NumberOfDuplexSheets {
            get {
                return this.numberOfDuplexSheetsField;
            }
            set {
                this.numberOfDuplexSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfDuplexSheetsSpecified {
            get {
                return this.numberOfDuplexSheetsFieldSpecified;
            }
            set {
                this.numberOfDuplexSheetsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Finishings", Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public CTFinishings[] Finishings {
            get {
                return this.finishingsField;
            }
            set {
                this.finishingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PageSet")]
        public PageSet[] PageSet {
            get {
                return this.pageSetField;
            }
            set {
                this.pageSetField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class PrintJobEstimation {
        
        private string jobNameField;
        
        private string copiesField;
        
        private uint numberOfOutputImagesField;
        
        private bool numberOfOutputImagesFieldSpecified;
        
        private uint numberOfOutputSheetsField;
        
        private bool numberOfOutputSheetsFieldSpecified;
        
        private uint numberOfSimplexSheetsField;
        
        private bool numberOfSimplexSheetsFieldSpecified;
        
        private uint numberOfDuplexSheetsField;
        
        private bool numberOfDuplexSheetsFieldSpecified;
        
        private CTFinishings[] finishingsField;
        
        private PageSet[] pageSetField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public string JobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", DataType="integer")]
        public string Copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
        
        public uint NumberOfOutputImages {
            get {
                return this.numberOfOutputImagesField;
            }
            set {
                this.numberOfOutputImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfOutputImagesSpecified {
            get {
                return this.numberOfOutputImagesFieldSpecified;
            }
            set {
                this.numberOfOutputImagesFieldSpecified = value;
            }
        }
        
        public uint NumberOfOutputSheets {
            get {
                return this.numberOfOutputSheetsField;
            }
            set {
                this.numberOfOutputSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfOutputSheetsSpecified {
            get {
                return this.numberOfOutputSheetsFieldSpecified;
            }
            set {
                this.numberOfOutputSheetsFieldSpecified = value;
            }
        }
        
        public uint NumberOfSimplexSheets {
            get {
                return this.numberOfSimplexSheetsField;
            }
            set {
                this.numberOfSimplexSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfSimplexSheetsSpecified {
            get {
                return this.numberOfSimplexSheetsFieldSpecified;
            }
            set {
                this.numberOfSimplexSheetsFieldSpecified = value;
            }
        }
        
        public uint NumberOfDuplexSheets {
            get {
                return this.numberOfDuplexSheetsField;
            }
            set {
                this.numberOfDuplexSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfDuplexSheetsSpecified {
            get {
                return this.numberOfDuplexSheetsFieldSpecified;
            }
            set {
                this.numberOfDuplexSheetsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Finishings", Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public CTFinishings[] Finishings {
            get {
                return this.finishingsField;
            }
            set {
                this.finishingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PageSet")]
        public PageSet[] PageSet {
            get {
                return this.pageSetField;
            }
            set {
                this.pageSetField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class ScanJobEstimation {
        
        private uint numberOfInputImagesField;
        
        private bool numberOfInputImagesFieldSpecified;
        
        private uint numberOfImagesFiledField;
        
        private bool numberOfImagesFiledFieldSpecified;
        
        private uint numberOfDestinationsField;
        
        private bool numberOfDestinationsFieldSpecified;
        
        private ScanPageSet[] scanPageSetField;
        
        private uint numberOfScanPageSetsNotDetailedField;
        
        private bool numberOfScanPageSetsNotDetailedFieldSpecified;
        
        public uint NumberOfInputImages {
            get {
                return this.numberOfInputImagesField;
            }
            set {
                this.numberOfInputImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfInputImagesSpecified {
            get {
                return this.numberOfInputImagesFieldSpecified;
            }
            set {
                this.numberOfInputImagesFieldSpecified = value;
            }
        }
        
        public uint NumberOfImagesFiled {
            get {
                return this.numberOfImagesFiledField;
            }
            set {
                this.numberOfImagesFiledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfImagesFiledSpecified {
            get {
                return this.numberOfImagesFiledFieldSpecified;
            }
            set {
                this.numberOfImagesFiledFieldSpecified = value;
            }
        }
        
        public uint NumberOfDestinations {
            get {
                return this.numberOfDestinationsField;
            }
            set {
                this.numberOfDestinationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfDestinationsSpecified {
            get {
                return this.numberOfDestinationsFieldSpecified;
            }
            set {
                this.numberOfDestinationsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ScanPageSet")]
        public ScanPageSet[] ScanPageSet {
            get {
                return this.scanPageSetField;
            }
            set {
                this.scanPageSetField = value;
            }
        }
        
        public uint NumberOfScanPageSetsNotDetailed {
            get {
                return this.numberOfScanPageSetsNotDetailedField;
            }
            set {
                this.numberOfScanPageSetsNotDetailedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfScanPageSetsNotDetailedSpecified {
            get {
                return this.numberOfScanPageSetsNotDetailedFieldSpecified;
            }
            set {
                this.numberOfScanPageSetsNotDetailedFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class JobEstimationDetails {
        
        private string jobEstimationTypeField;
        
        private CopyJobEstimation copyJobEstimationField;
        
        private PrintJobEstimation printJobEstimationField;
        
        private ScanJobEstimation scanJobEstimationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobEstimationType {
            get {
                return this.jobEstimationTypeField;
            }
            set {
                this.jobEstimationTypeField = value;
            }
        }
        
        public CopyJobEstimation CopyJobEstimation {
            get {
                return this.copyJobEstimationField;
            }
            set {
                this.copyJobEstimationField = value;
            }
        }
        
        public PrintJobEstimation PrintJobEstimation {
            get {
                return this.printJobEstimationField;
            }
            set {
                this.printJobEstimationField = value;
            }
        }
        
        public ScanJobEstimation ScanJobEstimation {
            get {
                return this.scanJobEstimationField;
            }
            set {
                this.scanJobEstimationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class JobApprovalRequestPayload {
        
        private schemaVersion schemaVersionField;
        
        private JobApprovalRequestPayloadSchema[] otherSchemaVersionsField;
        
        private CTJobIdentifier jobIdentifierField;
        
        private AcctInfo[] acctInfoField;
        
        private string jobOriginatingUserNameField;
        
        private string jobTypeField;
        
        private JobEstimationDetails jobEstimationDetailsField;
        
        public schemaVersion schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("schema", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public JobApprovalRequestPayloadSchema[] otherSchemaVersions {
            get {
                return this.otherSchemaVersionsField;
            }
            set {
                this.otherSchemaVersionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public CTJobIdentifier JobIdentifier {
            get {
                return this.jobIdentifierField;
            }
            set {
                this.jobIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AcctInfo")]
        public AcctInfo[] AcctInfo {
            get {
                return this.acctInfoField;
            }
            set {
                this.acctInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public string JobOriginatingUserName {
            get {
                return this.jobOriginatingUserNameField;
            }
            set {
                this.jobOriginatingUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
        public string JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
            }
        }
        
        public JobEstimationDetails JobEstimationDetails {
            get {
                return this.jobEstimationDetailsField;
            }
            set {
                this.jobEstimationDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public partial class JobApprovalRequestPayloadSchema {
        
        private string nameField;
        
        private JobApprovalRequestPayloadSchemaVersion versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JobApprovalRequestPayloadSchemaVersion version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public partial class JobApprovalRequestPayloadSchemaVersion {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1", IsNullable=false)]
    public partial class JobApprovalResponsePayload {
        
        private schemaVersion schemaVersionField;
        
        private string proceedStateField;
        
        private string jobToken_Char16Field;
        
        private InformationalScreenInfo informationalScreenInfoField;
        
        private bool generateInfoScreenField;
        
        public JobApprovalResponsePayload() {
            this.generateInfoScreenField = true;
        }
        
        public schemaVersion schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
        
        public string ProceedState {
            get {
                return this.proceedStateField;
            }
            set {
                this.proceedStateField = value;
            }
        }
        
        public string JobToken_Char16 {
            get {
                return this.jobToken_Char16Field;
            }
            set {
                this.jobToken_Char16Field = value;
            }
        }
        
        public InformationalScreenInfo InformationalScreenInfo {
            get {
                return this.informationalScreenInfoField;
            }
            set {
                this.informationalScreenInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool GenerateInfoScreen {
            get {
                return this.generateInfoScreenField;
            }
            set {
                this.generateInfoScreenField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable=false)]
    public partial class JobQueue {
        
        private schemaVersionType schemaVersionField;
        
        private JobInfo[] jobInfoField;
        
        public schemaVersionType schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("JobInfo")]
        public JobInfo[] JobInfo {
            get {
                return this.jobInfoField;
            }
            set {
                this.jobInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public partial class schemaVersionType {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;
        
        public schemaVersionType() {
            this.majorVersionField = ((short)(1));
            this.minorVersionField = ((short)(2));
            this.revisionField = ((short)(12));
        }
        
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }
}
