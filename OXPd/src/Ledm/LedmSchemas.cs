namespace Ledm {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/certificates/2011/01/19")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/certificates/2011/01/19", IsNullable=true)]
    public class PrivateKeyCert {
        
        private Version versionField;
        
        private string passwordField;
        
        private string dataField;
        
        private bool privateKeyExportableField;
        
        private bool privateKeyExportableFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public Version Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        public bool PrivateKeyExportable {
            get {
                return this.privateKeyExportableField;
            }
            set {
                this.privateKeyExportableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateKeyExportableSpecified {
            get {
                return this.privateKeyExportableFieldSpecified;
            }
            set {
                this.privateKeyExportableFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/certificatesCapabilities/2011/01/19")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/certificatesCapabilities/2011/01/19", IsNullable=false)]
    public class PrivateKeyCertSupport {
        
        private UIAttributeString passwordField;
        
        private UIAttributeString dataField;
        
        private PrivateKeyExportableSupport privateKeyExportableSupportField;
        
        /// <remarks/>
        public UIAttributeString Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeString Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        public PrivateKeyExportableSupport PrivateKeyExportableSupport {
            get {
                return this.privateKeyExportableSupportField;
            }
            set {
                this.privateKeyExportableSupportField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/certificatesCapabilities/2011/01/19")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/certificatesCapabilities/2011/01/19", IsNullable=false)]
    public class PrivateKeyExportableSupport {
        
        private bool[] privateKeyExportableField;
        
        private access accessField;
        
        private bool accessFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PrivateKeyExportable", Namespace="http://www.hp.com/schemas/imaging/con/certificates/2011/01/19")]
        public bool[] PrivateKeyExportable {
            get {
                return this.privateKeyExportableField;
            }
            set {
                this.privateKeyExportableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public access access {
            get {
                return this.accessField;
            }
            set {
                this.accessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accessSpecified {
            get {
                return this.accessFieldSpecified;
            }
            set {
                this.accessFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/ledm/jobstatisticscap/2012/03/03")]
    public class ProcessedBySupport {
        
        private ProcessedBy[] processedByField;
        
        private access accessField;
        
        private bool accessFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProcessedBy")]
        public ProcessedBy[] ProcessedBy {
            get {
                return this.processedByField;
            }
            set {
                this.processedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public access access {
            get {
                return this.accessField;
            }
            set {
                this.accessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accessSpecified {
            get {
                return this.accessFieldSpecified;
            }
            set {
                this.accessFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/job/2006/01/13")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/job/2006/01/13", IsNullable=false)]
    public class Processing {
        
        private InputBin mediaInputIDField;
        
        private bool mediaInputIDFieldSpecified;
        
        private System.DateTime dateTimeAtCompletedField;
        
        private bool dateTimeAtCompletedFieldSpecified;
        
        private System.DateTime dateTimeAtCreationField;
        
        private bool dateTimeAtCreationFieldSpecified;
        
        private System.DateTime dateTimeAtProcessingField;
        
        private bool dateTimeAtProcessingFieldSpecified;
        
        private string printingTimeField;
        
        private string internalIDField;
        
        private bool maximumDetailField;
        
        private bool maximumDetailFieldSpecified;
        
        private ImageType imageTypeField;
        
        private bool imageTypeFieldSpecified;
        
        private string printQualityField;
        
        private MarginsType marginsTypeField;
        
        private bool marginsTypeFieldSpecified;
        
        private PlotTypes plotTypeField;
        
        private bool plotTypeFieldSpecified;
        
        private ColorDensity colorDensityField;
        
        private Counter[] jobTotalsField;
        
        private Counter[] deviceTotalsField;
        
        private Any anyField;
        
        private MediaSizeDimensions imageSizeField;
        
        private RETValues rETField;
        
        private bool rETFieldSpecified;
        
        private OnOff extraPassesField;
        
        private bool extraPassesFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public InputBin MediaInputID {
            get {
                return this.mediaInputIDField;
            }
            set {
                this.mediaInputIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaInputIDSpecified {
            get {
                return this.mediaInputIDFieldSpecified;
            }
            set {
                this.mediaInputIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
        public System.DateTime DateTimeAtCompleted {
            get {
                return this.dateTimeAtCompletedField;
            }
            set {
                this.dateTimeAtCompletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateTimeAtCompletedSpecified {
            get {
                return this.dateTimeAtCompletedFieldSpecified;
            }
            set {
                this.dateTimeAtCompletedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
        public System.DateTime DateTimeAtCreation {
            get {
                return this.dateTimeAtCreationField;
            }
            set {
                this.dateTimeAtCreationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateTimeAtCreationSpecified {
            get {
                return this.dateTimeAtCreationFieldSpecified;
            }
            set {
                this.dateTimeAtCreationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
        public System.DateTime DateTimeAtProcessing {
            get {
                return this.dateTimeAtProcessingField;
            }
            set {
                this.dateTimeAtProcessingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateTimeAtProcessingSpecified {
            get {
                return this.dateTimeAtProcessingFieldSpecified;
            }
            set {
                this.dateTimeAtProcessingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public string PrintingTime {
            get {
                return this.printingTimeField;
            }
            set {
                this.printingTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public string InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public bool MaximumDetail {
            get {
                return this.maximumDetailField;
            }
            set {
                this.maximumDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumDetailSpecified {
            get {
                return this.maximumDetailFieldSpecified;
            }
            set {
                this.maximumDetailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public ImageType ImageType {
            get {
                return this.imageTypeField;
            }
            set {
                this.imageTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageTypeSpecified {
            get {
                return this.imageTypeFieldSpecified;
            }
            set {
                this.imageTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public string PrintQuality {
            get {
                return this.printQualityField;
            }
            set {
                this.printQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public MarginsType MarginsType {
            get {
                return this.marginsTypeField;
            }
            set {
                this.marginsTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarginsTypeSpecified {
            get {
                return this.marginsTypeFieldSpecified;
            }
            set {
                this.marginsTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public PlotTypes PlotType {
            get {
                return this.plotTypeField;
            }
            set {
                this.plotTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlotTypeSpecified {
            get {
                return this.plotTypeFieldSpecified;
            }
            set {
                this.plotTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public ColorDensity ColorDensity {
            get {
                return this.colorDensityField;
            }
            set {
                this.colorDensityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.hp.com/schemas/imaging/con/counter/2006/01/13", IsNullable=false)]
        public Counter[] JobTotals {
            get {
                return this.jobTotalsField;
            }
            set {
                this.jobTotalsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.hp.com/schemas/imaging/con/counter/2006/01/13", IsNullable=false)]
        public Counter[] DeviceTotals {
            get {
                return this.deviceTotalsField;
            }
            set {
                this.deviceTotalsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public Any Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        /// <remarks/>
        public MediaSizeDimensions ImageSize {
            get {
                return this.imageSizeField;
            }
            set {
                this.imageSizeField = value;
            }
        }
        
        /// <remarks/>
        public RETValues RET {
            get {
                return this.rETField;
            }
            set {
                this.rETField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETSpecified {
            get {
                return this.rETFieldSpecified;
            }
            set {
                this.rETFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public OnOff ExtraPasses {
            get {
                return this.extraPassesField;
            }
            set {
                this.extraPassesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExtraPassesSpecified {
            get {
                return this.extraPassesFieldSpecified;
            }
            set {
                this.extraPassesFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Processing", Namespace="http://www.hp.com/schemas/imaging/con/ledm/jobstatisticscap/2012/03/03")]
    public class Processing1 {
        
        private MediaInputIDSupport mediaInputIDSupportField;
        
        private UIAttributeString dateTimeAtCompletedField;
        
        private UIAttributeString dateTimeAtCreationField;
        
        private UIAttributeString dateTimeAtProcessingField;
        
        private UIAttributeString printingTimeField;
        
        private UIAttributeRange internalIDField;
        
        private UIAttributeBoolean maximumDetailField;
        
        private ImageTypeSupport imageTypeSupportField;
        
        private PrintQualitySupport printQualitySupportField;
        
        private MarginsTypeSupport marginsTypeSupportField;
        
        private ColorDensity1 colorDensityField;
        
        private Counter1 jobTotalsField;
        
        private Counter1 deviceTotalsField;
        
        private MediaSizeDimensions1 imageSizeField;
        
        private RETSupport rETSupportField;
        
        private ExtraPassesSupport extraPassesSupportField;

        /// <remarks/>
        public MediaInputIDSupport MediaInputIDSupport {
            get {
                return this.mediaInputIDSupportField;
            }
            set {
                this.mediaInputIDSupportField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeString DateTimeAtCompleted {
            get {
                return this.dateTimeAtCompletedField;
            }
            set {
                this.dateTimeAtCompletedField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeString DateTimeAtCreation {
            get {
                return this.dateTimeAtCreationField;
            }
            set {
                this.dateTimeAtCreationField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeString DateTimeAtProcessing {
            get {
                return this.dateTimeAtProcessingField;
            }
            set {
                this.dateTimeAtProcessingField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeString PrintingTime {
            get {
                return this.printingTimeField;
            }
            set {
                this.printingTimeField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeRange InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
        
        /// <remarks/>
        public UIAttributeBoolean MaximumDetail {
            get {
                return this.maximumDetailField;
            }
            set {
                this.maximumDetailField = value;
            }
        }
        
        /// <remarks/>
        public ImageTypeSupport ImageTypeSupport {
            get {
                return this.imageTypeSupportField;
            }
            set {
                this.imageTypeSupportField = value;
            }
        }
        
        /// <remarks/>
        public PrintQualitySupport PrintQualitySupport {
            get {
                return this.printQualitySupportField;
            }
            set {
                this.printQualitySupportField = value;
            }
        }
        
        /// <remarks/>
        public MarginsTypeSupport MarginsTypeSupport {
            get {
                return this.marginsTypeSupportField;
            }
            set {
                this.marginsTypeSupportField = value;
            }
        }
        
        /// <remarks/>
        public ColorDensity1 ColorDensity {
            get {
                return this.colorDensityField;
            }
            set {
                this.colorDensityField = value;
            }
        }
        
        /// <remarks/>
        public Counter1 JobTotals {
            get {
                return this.jobTotalsField;
            }
            set {
                this.jobTotalsField = value;
            }
        }
        
        /// <remarks/>
        public Counter1 DeviceTotals {
            get {
                return this.deviceTotalsField;
            }
            set {
                this.deviceTotalsField = value;
            }
        }
        
        /// <remarks/>
        public MediaSizeDimensions1 ImageSize {
            get {
                return this.imageSizeField;
            }
            set {
                this.imageSizeField = value;
            }
        }
        
        /// <remarks/>
        public RETSupport RETSupport {
            get {
                return this.rETSupportField;
            }
            set {
                this.rETSupportField = value;
            }
        }
        
        /// <remarks/>
        public ExtraPassesSupport ExtraPassesSupport {
            get {
                return this.extraPassesSupportField;
            }
            set {
                this.extraPassesSupportField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/", IsNullable=false)]
    public class ProcessingDefaults {
        
        private ProcessingDefaultsDocumentProcessingDefaults documentProcessingDefaultsField;
        
        private ProcessingDefaultsJobProcessingDefaults jobProcessingDefaultsField;
        
        private System.Xml.XmlElement[] anyField;
        
        /// <remarks/>
        public ProcessingDefaultsDocumentProcessingDefaults DocumentProcessingDefaults {
            get {
                return this.documentProcessingDefaultsField;
            }
            set {
                this.documentProcessingDefaultsField = value;
            }
        }
        
        /// <remarks/>
        public ProcessingDefaultsJobProcessingDefaults JobProcessingDefaults {
            get {
                return this.jobProcessingDefaultsField;
            }
            set {
                this.jobProcessingDefaultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
    public class ProcessingDefaultsDocumentProcessingDefaults {
        
        private int copiesDefaultField;
        
        private bool copiesDefaultFieldSpecified;
        
        private CoverCol coverBackDefaultField;
        
        private CoverCol coverFrontDefaultField;
        
        private string feedOrientationDefaultField;
        
        private FinishingsCol finishingsColDefaultField;
        
        private string[] finishingsDefaultField;
        
        private string fontNameRequestedDefaultField;
        
        private int fontSizeRequestedDefaultField;
        
        private bool fontSizeRequestedDefaultFieldSpecified;
        
        private int[] forceFrontSideDefaultField;
        
        private string impositionTemplateDefaultField;
        
        private ISheet[] insertSheetDefaultField;
        
        private object itemField;
        
        private string mediaInputTrayCheckDefaultField;
        
        private int numberUpDefaultField;
        
        private bool numberUpDefaultFieldSpecified;
        
        private string orientationRequestedDefaultField;
        
        private string pageDeliveryDefaultField;
        
        private PdlInitFilesPdlInitFile[][] pdlInitFileDefaultField;
        
        private string presentationDirectionNumberUpDefaultField;
        
        private Resolution printerResolutionDefaultField;
        
        private string printQualityField;
        
        private SeparatorSheets separatorSheetsDefaultField;
        
        private string sheetCollateDefaultField;
        
        private string sidesDefaultField;
        
        private string xImagePositionDefaultField;

        private int xImageShiftDefaultField;
        
        private bool xImageShiftDefaultFieldSpecified;
        
        private int xSide1ImageShiftDefaultField;
        
        private bool xSide1ImageShiftDefaultFieldSpecified;
        
        private int xSide2ImageShiftDefaultField;
        
        private bool xSide2ImageShiftDefaultFieldSpecified;
        
        private string yImagePositionDefaultField;
        
        private int yImageShiftDefaultField;

        private bool yImageShiftDefaultFieldSpecified;

        private int ySide1ImageShiftDefaultField;

        private bool ySide1ImageShiftDefaultFieldSpecified;

        private int ySide2ImageShiftDefaultField;
        
        private bool ySide2ImageShiftDefaultFieldSpecified;
        
        private System.Xml.XmlElement[] anyField;
        
        /// <remarks/>
        public int CopiesDefault {
            get {
                return this.copiesDefaultField;
            }
            set {
                this.copiesDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CopiesDefaultSpecified {
            get {
                return this.copiesDefaultFieldSpecified;
            }
            set {
                this.copiesDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public CoverCol CoverBackDefault {
            get {
                return this.coverBackDefaultField;
            }
            set {
                this.coverBackDefaultField = value;
            }
        }
        
        /// <remarks/>
        public CoverCol CoverFrontDefault {
            get {
                return this.coverFrontDefaultField;
            }
            set {
                this.coverFrontDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string FeedOrientationDefault {
            get {
                return this.feedOrientationDefaultField;
            }
            set {
                this.feedOrientationDefaultField = value;
            }
        }
        
        /// <remarks/>
        public FinishingsCol FinishingsColDefault {
            get {
                return this.finishingsColDefaultField;
            }
            set {
                this.finishingsColDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Finishing", IsNullable=false)]
        public string[] FinishingsDefault {
            get {
                return this.finishingsDefaultField;
            }
            set {
                this.finishingsDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string FontNameRequestedDefault {
            get {
                return this.fontNameRequestedDefaultField;
            }
            set {
                this.fontNameRequestedDefaultField = value;
            }
        }
        
        /// <remarks/>
        public int FontSizeRequestedDefault {
            get {
                return this.fontSizeRequestedDefaultField;
            }
            set {
                this.fontSizeRequestedDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FontSizeRequestedDefaultSpecified {
            get {
                return this.fontSizeRequestedDefaultFieldSpecified;
            }
            set {
                this.fontSizeRequestedDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ForceFront", IsNullable=false)]
        public int[] ForceFrontSideDefault {
            get {
                return this.forceFrontSideDefaultField;
            }
            set {
                this.forceFrontSideDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string ImpositionTemplateDefault {
            get {
                return this.impositionTemplateDefaultField;
            }
            set {
                this.impositionTemplateDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Sheet", IsNullable=false)]
        public ISheet[] InsertSheetDefault {
            get {
                return this.insertSheetDefaultField;
            }
            set {
                this.insertSheetDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MediaColDefault", typeof(MediaCol))]
        [System.Xml.Serialization.XmlElementAttribute("MediaDefault", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public string MediaInputTrayCheckDefault {
            get {
                return this.mediaInputTrayCheckDefaultField;
            }
            set {
                this.mediaInputTrayCheckDefaultField = value;
            }
        }
        
        /// <remarks/>
        public int NumberUpDefault {
            get {
                return this.numberUpDefaultField;
            }
            set {
                this.numberUpDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberUpDefaultSpecified {
            get {
                return this.numberUpDefaultFieldSpecified;
            }
            set {
                this.numberUpDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string OrientationRequestedDefault {
            get {
                return this.orientationRequestedDefaultField;
            }
            set {
                this.orientationRequestedDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string PageDeliveryDefault {
            get {
                return this.pageDeliveryDefaultField;
            }
            set {
                this.pageDeliveryDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PdlInit", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PdlInitFile", IsNullable=false, NestingLevel=1)]
        public PdlInitFilesPdlInitFile[][] PdlInitFileDefault {
            get {
                return this.pdlInitFileDefaultField;
            }
            set {
                this.pdlInitFileDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string PresentationDirectionNumberUpDefault {
            get {
                return this.presentationDirectionNumberUpDefaultField;
            }
            set {
                this.presentationDirectionNumberUpDefaultField = value;
            }
        }

        /// <remarks/>
        public Resolution PrinterResolutionDefault {
            get {
                return this.printerResolutionDefaultField;
            }
            set {
                this.printerResolutionDefaultField = value;
            }
        }

        /// <remarks/>
        public string PrintQuality {
            get {
                return this.printQualityField;
            }
            set {
                this.printQualityField = value;
            }
        }
        
        /// <remarks/>
        public SeparatorSheets SeparatorSheetsDefault {
            get {
                return this.separatorSheetsDefaultField;
            }
            set {
                this.separatorSheetsDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string SheetCollateDefault {
            get {
                return this.sheetCollateDefaultField;
            }
            set {
                this.sheetCollateDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string SidesDefault {
            get {
                return this.sidesDefaultField;
            }
            set {
                this.sidesDefaultField = value;
            }
        }
        
        /// <remarks/>
        public string XImagePositionDefault {
            get {
                return this.xImagePositionDefaultField;
            }
            set {
                this.xImagePositionDefaultField = value;
            }
        }
        
        /// <remarks/>
        public int XImageShiftDefault {
            get {
                return this.xImageShiftDefaultField;
            }
            set {
                this.xImageShiftDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XImageShiftDefaultSpecified {
            get {
                return this.xImageShiftDefaultFieldSpecified;
            }
            set {
                this.xImageShiftDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int XSide1ImageShiftDefault {
            get {
                return this.xSide1ImageShiftDefaultField;
            }
            set {
                this.xSide1ImageShiftDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSide1ImageShiftDefaultSpecified {
            get {
                return this.xSide1ImageShiftDefaultFieldSpecified;
            }
            set {
                this.xSide1ImageShiftDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int XSide2ImageShiftDefault {
            get {
                return this.xSide2ImageShiftDefaultField;
            }
            set {
                this.xSide2ImageShiftDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSide2ImageShiftDefaultSpecified {
            get {
                return this.xSide2ImageShiftDefaultFieldSpecified;
            }
            set {
                this.xSide2ImageShiftDefaultFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string YImagePositionDefault {
            get {
                return this.yImagePositionDefaultField;
            }
            set {
                this.yImagePositionDefaultField = value;
            }
        }

        /// <remarks/>
        public int YImageShiftDefault {
            get {
                return this.yImageShiftDefaultField;
            }
            set {
                this.yImageShiftDefaultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YImageShiftDefaultSpecified {
            get {
                return this.yImageShiftDefaultFieldSpecified;
            }
            set {
                this.yImageShiftDefaultFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int YSide1ImageShiftDefault {
            get {
                return this.ySide1ImageShiftDefaultField;
            }
            set {
                this.ySide1ImageShiftDefaultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YSide1ImageShiftDefaultSpecified {
            get {
                return this.ySide1ImageShiftDefaultFieldSpecified;
            }
            set {
                this.ySide1ImageShiftDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int YSide2ImageShiftDefault {
            get {
                return this.ySide2ImageShiftDefaultField;
            }
            set {
                this.ySide2ImageShiftDefaultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YSide2ImageShiftDefaultSpecified {
            get {
                return this.ySide2ImageShiftDefaultFieldSpecified;
            }
            set {
                this.ySide2ImageShiftDefaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
}
