// Stand-in for the HP OXPd SDK (OXPdLib), namespace Ledm: the LEDM schema types that 019's
// generated schema classes (src/Ledm) and the web application's LedmAccountingParser name but no
// file holds; only the members the code reads.
using System.Xml;
using System.Xml.Serialization;

namespace OXPd.Logger
{
}

namespace Ledm
{
    /// <summary>
    /// A job record of the device with its statistics.
    /// </summary>
    public class Job2
    {
        public Info Info { get; set; }
        public Statistics Statistics { get; set; }
        public Source Source { get; set; }
        public string JobDataSource { get; set; }
    }

    public class Info
    {
        public string Id { get; set; }
        public uint Ordinal { get; set; }
        public string Type { get; set; }
        public string State { get; set; }
    }

    public class Statistics
    {
        public string DeviceID { get; set; }
        public string ServerContextID { get; set; }
        public Processing Processing { get; set; }
    }

    public class Source
    {
        public Client Client { get; set; }
        public string FileName { get; set; }
    }

    public class Client
    {
        public string Application { get; set; }
        public string UserName { get; set; }
        public Any Any { get; set; }
    }

    /// <summary>
    /// Extension elements, kept as XML.
    /// </summary>
    public class Any
    {
        [XmlAnyElement]
        public XmlElement[] Any1 { get; set; }
    }

    /// <summary>
    /// A counter of the job; its totals stay XML (PrintTotals or ScanTotals).
    /// </summary>
    public class Counter
    {
        public string CounterScale { get; set; }
        public string CounterTarget { get; set; }
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }

    public class PrintTotals
    {
        public SheetSet[] SheetSets { get; set; }
    }

    public class ScanTotals
    {
        public SheetSet[] SheetSets { get; set; }
    }

    public class SheetSet
    {
        public string MediaSizeName { get; set; }
        public string Count { get; set; }
        public string FrontImpression { get; set; }
        [XmlIgnore]
        public bool FrontImpressionSpecified { get; set; }
        public string BackImpression { get; set; }
        [XmlIgnore]
        public bool BackImpressionSpecified { get; set; }
    }

    // Schema types that the generated classes only name as member types; nothing reads them here.
    public class ColorDensity { }
    public class ColorDensity1 { }
    public class Counter1 { }
    public class CoverCol { }
    public class ExtraPassesSupport { }
    public class FinishingsCol { }
    public class ISheet { }
    public class ImageType { }
    public class ImageTypeSupport { }
    public class InputBin { }
    public class MarginsType { }
    public class MarginsTypeSupport { }
    public class MediaCol { }
    public class MediaInputIDSupport { }
    public class MediaSizeDimensions { }
    public class MediaSizeDimensions1 { }
    public class OnOff { }
    public class PdlInitFilesPdlInitFile { }
    public class PlotTypes { }
    public class PrintQualitySupport { }
    public class ProcessedBy { }
    public class ProcessingDefaultsJobProcessingDefaults { }
    public class RETSupport { }
    public class RETValues { }
    public class Resolution { }
    public class SeparatorSheets { }
    public class UIAttributeBoolean { }
    public class UIAttributeRange { }
    public class UIAttributeString { }
    public class Version { }
    public class access { }
    public class AdfType { }
    public class AutoColorDetectionMode { }
    public class BinaryRenderingDefaultType { }
    public class CameraType { }
    public class CcdChannelDefaultType { }
    public class ColorSpaceDefaultType { }
    public class ContentRegionType { }
    public class ContentType { }
    public class Destination1 { }
    public class DestinationRef { }
    public class FeedDirectionsType { }
    public class HttpDestinationType { }
    public class InputSource { }
    public class IntentType { }
    public class JobSourceInfo { }
    public class MediaTypeType { }
    public class ObjectStateWKV { }
    public class PlatenType { }
    public class RangeAndStepOfIntType { }
    public class ScanJobInfoType { }
    public class SettingProfileType { }
    public class StoredJobRequestSupportType { }
    public class StoredJobRequestType { }
    public class eSCLConfigCap { }
    public class Manifest { }
}
