namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Panel sizes given as width by height; Unknown is used when the size has not been found.
    /// </summary>
    public enum ScreenResolution
    {
        Unknown,

        R800x480,

        R800x540,

        R800x600,

        R640x240,

        R1024x600,

        R1024x768,

        // Ricoh panel kinds the web application (016) tells apart.
        Standard,

        PrintingPhone,

        ScanningConsole,

        Smart,

        SmartSharp,

        Display1280_768
    }
}
