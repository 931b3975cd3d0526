namespace ZenmeBex.InterOp
{
    // The values XeroxScanTemplate writes into a Xerox scan template (.xst): each name is the
    // device's own spelling (a "p" stands for the decimal point in media sizes).

    /// <summary>The "[NAME]" placeholders of the scan template.</summary>
    public enum ScanTemplateVariable
    {
        TEMPLATE_NAME,
        BLANK_PAGE_REMOVAL,
        SCAN_COLOR,
        SCAN_SIDES,
        SCAN_RESOLUTION,
        MEDIA_SIZE,
        DOCUMENT_FORMAT,
        DESTINATION_PROTOCOL,
        DESTINATION_CONNECTION,
        DESTINATION_PATH,
        DESTINATION_ADDONS,
        METADATA
    }

    public enum ScanColor
    {
        AUTO,
        BLACK_AND_WHITE,
        GRAYSCALE,
        FULL_COLOR
    }

    public enum ScanResolution
    {
        RES_72X72,
        RES_100X100,
        RES_200X200,
        RES_300X300,
        RES_400X400,
        RES_600X600
    }

    public enum ScanSides
    {
        ONE_SIDED,
        TWO_SIDED
    }

    public enum InputMediaSize
    {
        AUTO,
        NA_8p5x11LEF,
        NA_8p5x14SEF,
        ISO_A3SEF,
        ISO_A4LEF,
        ISO_A4SEF,
        ISO_A5LEF,
        ISO_A5SEF,
        ISO_A6LEF,
        ISO_A6SEF,
        ISO_B5LEF,
        JIS_B6LEF,
        JIS_B6SEF
    }

    public enum BlankPageRemoval
    {
        INCLUDE_ALL_PAGES,
        OMIT_ALL_BLANK_PAGES
    }

    public enum Protocol
    {
        HTTP,
        HTTP_SECURE
    }

    public enum DocumentFormat
    {
        PDF,
        JFIF_JPEG,
        TIFF_V6
    }
}
