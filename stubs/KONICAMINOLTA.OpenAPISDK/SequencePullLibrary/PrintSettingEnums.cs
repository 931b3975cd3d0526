// Stand-in for the Konica Minolta OpenAPI SDK: the values of the print settings a pull print app offers on the panel.
namespace KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings
{
    public enum PrintDuplexType
    {
        OneSide,
        TwoSide
    }

    public enum PrintPunchType
    {
        Off
    }

    public enum PrintColorType
    {
        AutoColorOrMonochrome,
        FullColor
    }

    public enum PrintOnOffType
    {
        Off
    }

    public enum PrintCopyProtectEffectType
    {
        Emboss_medium_contrast
    }

    public enum PrintCopyProtectColorType
    {
        Auto
    }

    public enum PrintCopyProtectTextSizeType
    {
        Low
    }

    public enum PrintCopyProtectDensityType
    {
        Low
    }

    public enum PrintCopyProtectContrastType
    {
        Low
    }

    public enum PrintCopyProtectCompositionType
    {
        Background_only
    }

    public enum PrintCopyProtectBackgroundType
    {
        Diamond
    }

    public enum PrintCopyProtectPatternType
    {
        Off
    }

    public enum PrintCopyProtectAngleType
    {
        Horizontal
    }

    public enum PrintDateFormatType
    {
        yyMd
    }

    public enum PrintCopyProtectDistributionNumberType
    {
        NumberOnly
    }

    public enum PrintCopyProtectPresetStampType
    {
        Void_and_copy
    }

    public enum PrintTimeFormatType
    {
        NotDisplay
    }

    public enum PrintStampColorType
    {
        Black
    }

    public enum PrintDateStampPagesType
    {
        AllPages
    }

    public enum PrintStampPositionType
    {
        BottomLeft,
        BottomRight
    }

    public enum PrintOutputStyleType
    {
        PrintJob
    }

    public enum PrintOutputTrayType
    {
        Tray2
    }

    public enum PrintPageStampCoverSheetType
    {
        BackOnly
    }

    public enum PrintPageStampNumberType
    {
        Type1
    }

    public enum PrintPaperFoldType
    {
        Off
    }

    public enum PrintPaperZFoldType
    {
        Off
    }
}
