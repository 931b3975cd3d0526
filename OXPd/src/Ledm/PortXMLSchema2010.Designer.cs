namespace Ledm {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/escl/2011/05/03")]
    [System.Xml.Serialization.XmlRootAttribute("ScannerCapabilities", Namespace="http://schemas.hp.com/imaging/escl/2011/05/03", IsNullable=true)]
    public class ScannerCapabilitiesType {
        
        private string versionField;
        
        private string makeAndModelField;
        
        private string serialNumberField;
        
        private SettingProfileType[] settingProfilesField;
        
        private PlatenType platenField;
        
        private AdfType adfField;

        private CameraType cameraField;

        private bool autoCropField;
        
        private bool autoCropFieldSpecified;
        
        private bool autoExposureField;
        
        private bool autoExposureFieldSpecified;
        
        private bool deScreenSupportField;
        
        private bool deScreenSupportFieldSpecified;
        
        private StoredJobRequestSupportType storedJobRequestSupportField;
        
        private bool blankPageDetectionField;
        
        private bool blankPageDetectionFieldSpecified;
        
        private bool blankPageDetectionAndRemovalField;
        
        private bool blankPageDetectionAndRemovalFieldSpecified;
        
        private RangeAndStepOfIntType brightnessSupportField;
        
        private RangeAndStepOfIntType compressionFactorSupportField;
        
        private RangeAndStepOfIntType contrastSupportField;
        
        private RangeAndStepOfIntType gammaSupportField;
        
        private RangeAndStepOfIntType highlightSupportField;
        
        private RangeAndStepOfIntType noiseRemovalSupportField;
        
        private RangeAndStepOfIntType shadowSupportField;
        
        private RangeAndStepOfIntType sharpenSupportField;
        
        private RangeAndStepOfIntType thresholdSupportField;
        
        private RangeAndStepOfIntType blankPageSensitivitySupportField;
        
        private RangeAndStepOfIntType colorSensitivitySupportField;
        
        private RangeAndStepOfIntType colorRangeSupportField;
        
        private RangeAndStepOfIntType overscanLengthSupportField;
        
        private eSCLConfigCap eSCLConfigCapField;
        
        private bool jobSourceInfoSupportField;
        
        private bool jobSourceInfoSupportFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public string MakeAndModel {
            get {
                return this.makeAndModelField;
            }
            set {
                this.makeAndModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SettingProfile", IsNullable=false)]
        public SettingProfileType[] SettingProfiles {
            get {
                return this.settingProfilesField;
            }
            set {
                this.settingProfilesField = value;
            }
        }
        
        public PlatenType Platen {
            get {
                return this.platenField;
            }
            set {
                this.platenField = value;
            }
        }
        
        public AdfType Adf {
            get {
                return this.adfField;
            }
            set {
                this.adfField = value;
            }
        }
        
        public CameraType Camera {
            get {
                return this.cameraField;
            }
            set {
                this.cameraField = value;
            }
        }
        
        public bool AutoCrop {
            get {
                return this.autoCropField;
            }
            set {
                this.autoCropField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoCropSpecified {
            get {
                return this.autoCropFieldSpecified;
            }
            set {
                this.autoCropFieldSpecified = value;
            }
        }
        
        public bool AutoExposure {
            get {
                return this.autoExposureField;
            }
            set {
                this.autoExposureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoExposureSpecified {
            get {
                return this.autoExposureFieldSpecified;
            }
            set {
                this.autoExposureFieldSpecified = value;
            }
        }
        
        public bool DeScreenSupport {
            get {
                return this.deScreenSupportField;
            }
            set {
                this.deScreenSupportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeScreenSupportSpecified {
            get {
                return this.deScreenSupportFieldSpecified;
            }
            set {
                this.deScreenSupportFieldSpecified = value;
            }
        }
        
        public StoredJobRequestSupportType StoredJobRequestSupport {
            get {
                return this.storedJobRequestSupportField;
            }
            set {
                this.storedJobRequestSupportField = value;
            }
        }
        
        public bool BlankPageDetection {
            get {
                return this.blankPageDetectionField;
            }
            set {
                this.blankPageDetectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankPageDetectionSpecified {
            get {
                return this.blankPageDetectionFieldSpecified;
            }
            set {
                this.blankPageDetectionFieldSpecified = value;
            }
        }
        
        public bool BlankPageDetectionAndRemoval {
            get {
                return this.blankPageDetectionAndRemovalField;
            }
            set {
                this.blankPageDetectionAndRemovalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankPageDetectionAndRemovalSpecified {
            get {
                return this.blankPageDetectionAndRemovalFieldSpecified;
            }
            set {
                this.blankPageDetectionAndRemovalFieldSpecified = value;
            }
        }
        
        public RangeAndStepOfIntType BrightnessSupport {
            get {
                return this.brightnessSupportField;
            }
            set {
                this.brightnessSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType CompressionFactorSupport {
            get {
                return this.compressionFactorSupportField;
            }
            set {
                this.compressionFactorSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType ContrastSupport {
            get {
                return this.contrastSupportField;
            }
            set {
                this.contrastSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType GammaSupport {
            get {
                return this.gammaSupportField;
            }
            set {
                this.gammaSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType HighlightSupport {
            get {
                return this.highlightSupportField;
            }
            set {
                this.highlightSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType NoiseRemovalSupport {
            get {
                return this.noiseRemovalSupportField;
            }
            set {
                this.noiseRemovalSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType ShadowSupport {
            get {
                return this.shadowSupportField;
            }
            set {
                this.shadowSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType SharpenSupport {
            get {
                return this.sharpenSupportField;
            }
            set {
                this.sharpenSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType ThresholdSupport {
            get {
                return this.thresholdSupportField;
            }
            set {
                this.thresholdSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType BlankPageSensitivitySupport {
            get {
                return this.blankPageSensitivitySupportField;
            }
            set {
                this.blankPageSensitivitySupportField = value;
            }
        }
        
        public RangeAndStepOfIntType ColorSensitivitySupport {
            get {
                return this.colorSensitivitySupportField;
            }
            set {
                this.colorSensitivitySupportField = value;
            }
        }
        
        public RangeAndStepOfIntType ColorRangeSupport {
            get {
                return this.colorRangeSupportField;
            }
            set {
                this.colorRangeSupportField = value;
            }
        }
        
        public RangeAndStepOfIntType OverscanLengthSupport {
            get {
                return this.overscanLengthSupportField;
            }
            set {
                this.overscanLengthSupportField = value;
            }
        }
        
        public eSCLConfigCap eSCLConfigCap {
            get {
                return this.eSCLConfigCapField;
            }
            set {
                this.eSCLConfigCapField = value;
            }
        }
        
        public bool JobSourceInfoSupport {
            get {
                return this.jobSourceInfoSupportField;
            }
            set {
                this.jobSourceInfoSupportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JobSourceInfoSupportSpecified {
            get {
                return this.jobSourceInfoSupportFieldSpecified;
            }
            set {
                this.jobSourceInfoSupportFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/escl/2011/05/03")]
    [System.Xml.Serialization.XmlRootAttribute("ScannerStatus", Namespace="http://schemas.hp.com/imaging/escl/2011/05/03", IsNullable=true)]
    public class ScannerStatusType {
        
        private string versionField;
        
        private ObjectStateWKV stateField;
        
        private string[] stateReasonsField;
        
        private string adfStateField;
        
        private ScanJobInfoType[] jobsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public ObjectStateWKV State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        [System.Xml.Serialization.XmlArrayItemAttribute("StateReason", IsNullable=false)]
        public string[] StateReasons {
            get {
                return this.stateReasonsField;
            }
            set {
                this.stateReasonsField = value;
            }
        }
        
        public string AdfState {
            get {
                return this.adfStateField;
            }
            set {
                this.adfStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("JobInfo", IsNullable=false)]
        public ScanJobInfoType[] Jobs {
            get {
                return this.jobsField;
            }
            set {
                this.jobsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.pwg.org/schemas/2010/12/sm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm", IsNullable=false)]
    public class ScanRegions {
        
        private ContentRegionType[] scanRegionField;
        
        private bool mustHonorField;
        
        private bool mustHonorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("ScanRegion")]
        public ContentRegionType[] ScanRegion {
            get {
                return this.scanRegionField;
            }
            set {
                this.scanRegionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public bool MustHonor {
            get {
                return this.mustHonorField;
            }
            set {
                this.mustHonorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MustHonorSpecified {
            get {
                return this.mustHonorFieldSpecified;
            }
            set {
                this.mustHonorFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("OXPdCodeGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/escl/2011/05/03")]
    [System.Xml.Serialization.XmlRootAttribute("ScanSettings", Namespace="http://schemas.hp.com/imaging/escl/2011/05/03", IsNullable=true)]
    public class ScanSettingsType {
        
        private string versionField;
        
        private IntentType intentField;
        
        private bool intentFieldSpecified;
        
        private ScanRegions scanRegionsField;
        
        private string documentFormatField;
        
        private string documentFormatExtField;
        
        private ContentType contentTypeField;
        
        private InputSource inputSourceField;
        
        private FeedDirectionsType feedDirectionField;
        
        private bool feedDirectionFieldSpecified;
        
        private string xResolutionField;
        
        private string yResolutionField;
        
        private string colorModeField;
        
        private AutoColorDetectionMode autoColorDetectionModeField;
        
        private bool autoColorDetectionModeFieldSpecified;
        
        private ColorSpaceDefaultType colorSpaceField;
        
        private bool blackBackgroundField;
        
        private bool blackBackgroundFieldSpecified;
        
        private MediaTypeType mediaTypeField;
        
        private bool mediaTypeFieldSpecified;
        
        private CcdChannelDefaultType ccdChannelField;
        
        private BinaryRenderingDefaultType binaryRenderingField;

        private bool duplexField;
        
        private bool duplexFieldSpecified;
        
        private bool multipickDetectionField;
        
        private bool multipickDetectionFieldSpecified;
        
        private bool multipickDetectionIgnoreFirstPageField;
        
        private bool multipickDetectionIgnoreFirstPageFieldSpecified;
        
        private bool showMultipickResolveDialogField;
        
        private bool showMultipickResolveDialogFieldSpecified;
        
        private string multipickExclusionLengthField;
        
        private string numberOfPagesField;
        
        private bool autoCropField;
        
        private bool autoCropFieldSpecified;
        
        private bool autoExposureField;
        
        private bool autoExposureFieldSpecified;
        
        private bool deScreenField;
        
        private bool deScreenFieldSpecified;
        
        private StoredJobRequestType storedJobRequestField;
        
        private bool blankPageDetectionField;
        
        private bool blankPageDetectionFieldSpecified;
        
        private bool blankPageDetectionAndRemovalField;
        
        private bool blankPageDetectionAndRemovalFieldSpecified;
        
        private int brightnessField;
        
        private bool brightnessFieldSpecified;
        
        private int compressionFactorField;
        
        private bool compressionFactorFieldSpecified;
        
        private int contrastField;
        
        private bool contrastFieldSpecified;
        
        private int gammaField;
        
        private bool gammaFieldSpecified;
        
        private int highlightField;
        
        private bool highlightFieldSpecified;
        
        private int noiseRemovalField;
        
        private bool noiseRemovalFieldSpecified;
        
        private int shadowField;
        
        private bool shadowFieldSpecified;
        
        private int sharpenField;
        
        private bool sharpenFieldSpecified;
        
        private int thresholdField;
        
        private bool thresholdFieldSpecified;
        
        private int blankPageSensitivityField;
        
        private bool blankPageSensitivityFieldSpecified;
        
        private int colorSensitivityField;
        
        private bool colorSensitivityFieldSpecified;
        
        private int colorRangeField;
        
        private bool colorRangeFieldSpecified;
        
        private bool overscanField;
        
        private bool overscanFieldSpecified;
        
        private bool feederPickStopField;
        
        private bool feederPickStopFieldSpecified;
        
        private string contextIDField;
        
        private JobSourceInfo jobSourceInfoField;
        
        private object[] scanDestinationsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public IntentType Intent {
            get {
                return this.intentField;
            }
            set {
                this.intentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntentSpecified {
            get {
                return this.intentFieldSpecified;
            }
            set {
                this.intentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public ScanRegions ScanRegions {
            get {
                return this.scanRegionsField;
            }
            set {
                this.scanRegionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public string DocumentFormat {
            get {
                return this.documentFormatField;
            }
            set {
                this.documentFormatField = value;
            }
        }
        
        public string DocumentFormatExt {
            get {
                return this.documentFormatExtField;
            }
            set {
                this.documentFormatExtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public ContentType ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pwg.org/schemas/2010/12/sm")]
        public InputSource InputSource {
            get {
                return this.inputSourceField;
            }
            set {
                this.inputSourceField = value;
            }
        }
        
        public FeedDirectionsType FeedDirection {
            get {
                return this.feedDirectionField;
            }
            set {
                this.feedDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeedDirectionSpecified {
            get {
                return this.feedDirectionFieldSpecified;
            }
            set {
                this.feedDirectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string XResolution {
            get {
                return this.xResolutionField;
            }
            set {
                this.xResolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string YResolution {
            get {
                return this.yResolutionField;
            }
            set {
                this.yResolutionField = value;
            }
        }
        
        public string ColorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
            }
        }
        
        public AutoColorDetectionMode AutoColorDetectionMode {
            get {
                return this.autoColorDetectionModeField;
            }
            set {
                this.autoColorDetectionModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoColorDetectionModeSpecified {
            get {
                return this.autoColorDetectionModeFieldSpecified;
            }
            set {
                this.autoColorDetectionModeFieldSpecified = value;
            }
        }
        
        public ColorSpaceDefaultType ColorSpace {
            get {
                return this.colorSpaceField;
            }
            set {
                this.colorSpaceField = value;
            }
        }
        
        public bool BlackBackground {
            get {
                return this.blackBackgroundField;
            }
            set {
                this.blackBackgroundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlackBackgroundSpecified {
            get {
                return this.blackBackgroundFieldSpecified;
            }
            set {
                this.blackBackgroundFieldSpecified = value;
            }
        }
        
        public MediaTypeType MediaType {
            get {
                return this.mediaTypeField;
            }
            set {
                this.mediaTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaTypeSpecified {
            get {
                return this.mediaTypeFieldSpecified;
            }
            set {
                this.mediaTypeFieldSpecified = value;
            }
        }
        
        public CcdChannelDefaultType CcdChannel {
            get {
                return this.ccdChannelField;
            }
            set {
                this.ccdChannelField = value;
            }
        }
        
        public BinaryRenderingDefaultType BinaryRendering {
            get {
                return this.binaryRenderingField;
            }
            set {
                this.binaryRenderingField = value;
            }
        }

        public bool Duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DuplexSpecified {
            get {
                return this.duplexFieldSpecified;
            }
            set {
                this.duplexFieldSpecified = value;
            }
        }
        
        public bool MultipickDetection {
            get {
                return this.multipickDetectionField;
            }
            set {
                this.multipickDetectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MultipickDetectionSpecified {
            get {
                return this.multipickDetectionFieldSpecified;
            }
            set {
                this.multipickDetectionFieldSpecified = value;
            }
        }
        
        public bool MultipickDetectionIgnoreFirstPage {
            get {
                return this.multipickDetectionIgnoreFirstPageField;
            }
            set {
                this.multipickDetectionIgnoreFirstPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MultipickDetectionIgnoreFirstPageSpecified {
            get {
                return this.multipickDetectionIgnoreFirstPageFieldSpecified;
            }
            set {
                this.multipickDetectionIgnoreFirstPageFieldSpecified = value;
            }
        }
        
        public bool ShowMultipickResolveDialog {
            get {
                return this.showMultipickResolveDialogField;
            }
            set {
                this.showMultipickResolveDialogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowMultipickResolveDialogSpecified {
            get {
                return this.showMultipickResolveDialogFieldSpecified;
            }
            set {
                this.showMultipickResolveDialogFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string MultipickExclusionLength {
            get {
                return this.multipickExclusionLengthField;
            }
            set {
                this.multipickExclusionLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string NumberOfPages {
            get {
                return this.numberOfPagesField;
            }
            set {
                this.numberOfPagesField = value;
            }
        }
        
        public bool AutoCrop {
            get {
                return this.autoCropField;
            }
            set {
                this.autoCropField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoCropSpecified {
            get {
                return this.autoCropFieldSpecified;
            }
            set {
                this.autoCropFieldSpecified = value;
            }
        }
        
        public bool AutoExposure {
            get {
                return this.autoExposureField;
            }
            set {
                this.autoExposureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoExposureSpecified {
            get {
                return this.autoExposureFieldSpecified;
            }
            set {
                this.autoExposureFieldSpecified = value;
            }
        }
        
        public bool DeScreen {
            get {
                return this.deScreenField;
            }
            set {
                this.deScreenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeScreenSpecified {
            get {
                return this.deScreenFieldSpecified;
            }
            set {
                this.deScreenFieldSpecified = value;
            }
        }
        
        public StoredJobRequestType StoredJobRequest {
            get {
                return this.storedJobRequestField;
            }
            set {
                this.storedJobRequestField = value;
            }
        }
        
        public bool BlankPageDetection {
            get {
                return this.blankPageDetectionField;
            }
            set {
                this.blankPageDetectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankPageDetectionSpecified {
            get {
                return this.blankPageDetectionFieldSpecified;
            }
            set {
                this.blankPageDetectionFieldSpecified = value;
            }
        }
        
        public bool BlankPageDetectionAndRemoval {
            get {
                return this.blankPageDetectionAndRemovalField;
            }
            set {
                this.blankPageDetectionAndRemovalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankPageDetectionAndRemovalSpecified {
            get {
                return this.blankPageDetectionAndRemovalFieldSpecified;
            }
            set {
                this.blankPageDetectionAndRemovalFieldSpecified = value;
            }
        }
        
        public int Brightness {
            get {
                return this.brightnessField;
            }
            set {
                this.brightnessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BrightnessSpecified {
            get {
                return this.brightnessFieldSpecified;
            }
            set {
                this.brightnessFieldSpecified = value;
            }
        }
        
        public int CompressionFactor {
            get {
                return this.compressionFactorField;
            }
            set {
                this.compressionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompressionFactorSpecified {
            get {
                return this.compressionFactorFieldSpecified;
            }
            set {
                this.compressionFactorFieldSpecified = value;
            }
        }
        
        public int Contrast {
            get {
                return this.contrastField;
            }
            set {
                this.contrastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContrastSpecified {
            get {
                return this.contrastFieldSpecified;
            }
            set {
                this.contrastFieldSpecified = value;
            }
        }
        
        public int Gamma {
            get {
                return this.gammaField;
            }
            set {
                this.gammaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GammaSpecified {
            get {
                return this.gammaFieldSpecified;
            }
            set {
                this.gammaFieldSpecified = value;
            }
        }
        
        public int Highlight {
            get {
                return this.highlightField;
            }
            set {
                this.highlightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HighlightSpecified {
            get {
                return this.highlightFieldSpecified;
            }
            set {
                this.highlightFieldSpecified = value;
            }
        }
        
        public int NoiseRemoval {
            get {
                return this.noiseRemovalField;
            }
            set {
                this.noiseRemovalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoiseRemovalSpecified {
            get {
                return this.noiseRemovalFieldSpecified;
            }
            set {
                this.noiseRemovalFieldSpecified = value;
            }
        }
        
        public int Shadow {
            get {
                return this.shadowField;
            }
            set {
                this.shadowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShadowSpecified {
            get {
                return this.shadowFieldSpecified;
            }
            set {
                this.shadowFieldSpecified = value;
            }
        }
        
        public int Sharpen {
            get {
                return this.sharpenField;
            }
            set {
                this.sharpenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharpenSpecified {
            get {
                return this.sharpenFieldSpecified;
            }
            set {
                this.sharpenFieldSpecified = value;
            }
        }
        
        public int Threshold {
            get {
                return this.thresholdField;
            }
            set {
                this.thresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdSpecified {
            get {
                return this.thresholdFieldSpecified;
            }
            set {
                this.thresholdFieldSpecified = value;
            }
        }
        
        public int BlankPageSensitivity {
            get {
                return this.blankPageSensitivityField;
            }
            set {
                this.blankPageSensitivityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankPageSensitivitySpecified {
            get {
                return this.blankPageSensitivityFieldSpecified;
            }
            set {
                this.blankPageSensitivityFieldSpecified = value;
            }
        }
        
        public int ColorSensitivity {
            get {
                return this.colorSensitivityField;
            }
            set {
                this.colorSensitivityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSensitivitySpecified {
            get {
                return this.colorSensitivityFieldSpecified;
            }
            set {
                this.colorSensitivityFieldSpecified = value;
            }
        }
        
        public int ColorRange {
            get {
                return this.colorRangeField;
            }
            set {
                this.colorRangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorRangeSpecified {
            get {
                return this.colorRangeFieldSpecified;
            }
            set {
                this.colorRangeFieldSpecified = value;
            }
        }
        
        public bool Overscan {
            get {
                return this.overscanField;
            }
            set {
                this.overscanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverscanSpecified {
            get {
                return this.overscanFieldSpecified;
            }
            set {
                this.overscanFieldSpecified = value;
            }
        }
        
        public bool FeederPickStop {
            get {
                return this.feederPickStopField;
            }
            set {
                this.feederPickStopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeederPickStopSpecified {
            get {
                return this.feederPickStopFieldSpecified;
            }
            set {
                this.feederPickStopFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ContextID {
            get {
                return this.contextIDField;
            }
            set {
                this.contextIDField = value;
            }
        }
        
        public JobSourceInfo JobSourceInfo {
            get {
                return this.jobSourceInfoField;
            }
            set {
                this.jobSourceInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("HttpDestination", typeof(HttpDestinationType), Namespace="http://schemas.hp.com/imaging/httpdestination/2011/10/13", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Destination1), Namespace="http://www.hp.com/imaging/con/destinations/2011/07/20")]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(DestinationRef), Namespace="http://www.hp.com/imaging/con/destinations/2011/07/20")]
        public object[] ScanDestinations {
            get {
                return this.scanDestinationsField;
            }
            set {
                this.scanDestinationsField = value;
            }
        }
    }
}
