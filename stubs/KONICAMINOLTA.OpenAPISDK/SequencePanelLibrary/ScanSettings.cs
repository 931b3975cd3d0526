// Stand-in for the Konica Minolta OpenAPI SDK: the scan settings of a job ticket.
namespace KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings
{
    public enum ScanFileType
    {
        Pdf,
        CompactPdf,
        OriginalPdf,
        Tiff
    }

    public enum ScanBindingPositionType
    {
        Position1,
        Position2
    }

    public enum ScanResolutionType
    {
        Dpi200x100,
        Dpi200x200,
        Dpi300x300,
        Dpi400x400,
        Dpi600x600
    }

    public enum ScanColorType
    {
        Auto,
        FullColor,
        GrayScale,
        Black,
        BiColor,
        MonoColor
    }

    public enum ScanDuplexType
    {
        Simplex,
        Duplex
    }

    public enum ScanSizeType
    {
        Auto,
        StandardSize
    }

    public enum ScanStandardSizeType
    {
        A3,
        A4,
        A4R,
        A5,
        A5R,
        A6,
        B5,
        B6,
        Letter,
        Legal
    }

    public enum ScanSeparateType
    {
        OFF,
        ON
    }

    public class ScanFileTypeSetting
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public ScanFileType Default { get; set; }
    }

    public class ScanBindingPositionSetting
    {
        public ScanBindingPositionType Default { get; set; }
    }

    public class ScanResolutionSelectable
    {
        public bool Dpi200x100 { get; set; }

        public bool Dpi200x200 { get; set; }

        public bool Dpi300x300 { get; set; }

        public bool Dpi400x400 { get; set; }

        public bool Dpi600x600 { get; set; }
    }

    public class ScanResolutionSetting
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public ScanResolutionType Default { get; set; }

        public ScanResolutionSelectable Selectable { get; set; }
    }

    public class ScanColorSelectable
    {
        public bool AutoColor { get; set; }

        public bool BiColor { get; set; }

        public bool Black { get; set; }

        public bool FullColor { get; set; }

        public bool GrayScale { get; set; }

        public bool MonoColor { get; set; }
    }

    public class ScanColorSetting
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public ScanColorType Default { get; set; }

        public ScanColorSelectable Selectable { get; set; }
    }

    public class ScanDuplexSetting
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public ScanDuplexType Default { get; set; }
    }

    public class ScanSizeSetting
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public ScanSizeType Default { get; set; }

        public ScanStandardSizeType StandardSize { get; set; }
    }

    public class ScanSeparateSetting
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public ScanSeparateType Default { get; set; }
    }

    /// <summary>
    /// The settings the device scans a job ticket with.
    /// </summary>
    public class ScanSetting
    {
        public bool Enabled { get; set; }

        public ScanFileTypeSetting FileType { get; set; }

        public ScanBindingPositionSetting BindingPosition { get; set; }

        public ScanResolutionSetting Resolution { get; set; }

        public ScanColorSetting Color { get; set; }

        public ScanDuplexSetting Duplex { get; set; }

        public ScanSizeSetting ScanSize { get; set; }

        public ScanSeparateSetting SeparateScan { get; set; }
    }
}
