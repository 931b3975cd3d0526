// Stand-in for the Konica Minolta OpenAPI SDK: the print settings a pull print app offers on the panel.
namespace KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings
{
    public class PrintSetting
    {
        public bool Enabled { get; set; }

        public PrintSettingCopies Copies { get; } = new PrintSettingCopies();

        public PrintSettingDuplex Duplex { get; } = new PrintSettingDuplex();

        public PrintSettingPunch Punch { get; } = new PrintSettingPunch();

        public PrintSettingStaple Staple { get; } = new PrintSettingStaple();

        public PrintSettingColor Color { get; } = new PrintSettingColor();

        public PrintSettingCopyProtect CopyProtect { get; } = new PrintSettingCopyProtect();

        public PrintSettingDateStamp DateStamp { get; } = new PrintSettingDateStamp();

        public PrintSettingOutputStyle OutputStyle { get; } = new PrintSettingOutputStyle();

        public PrintSettingOutputTray OutputTray { get; } = new PrintSettingOutputTray();

        public PrintSettingPageStamp PageStamp { get; } = new PrintSettingPageStamp();

        public PrintSettingPaperFold PaperFold { get; } = new PrintSettingPaperFold();
    }

    public class PrintSettingPaperFold
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingPaperFoldSelectable Selectable { get; } = new PrintSettingPaperFoldSelectable();

        public PrintPaperFoldType Default { get; set; }

        public PrintSettingPaperFoldZFold ZFold { get; } = new PrintSettingPaperFoldZFold();
    }

    public class PrintSettingPaperFoldZFold
    {
        public PrintSettingPaperFoldZFoldSelectable Selectable { get; } = new PrintSettingPaperFoldZFoldSelectable();

        public PrintPaperZFoldType Default { get; set; }
    }

    public class PrintSettingPaperFoldZFoldSelectable
    {
        public bool Off { get; set; }

        public bool Size1 { get; set; }

        public bool Size2 { get; set; }

        public bool Size3 { get; set; }

        public bool Size4 { get; set; }

        public bool Size5 { get; set; }
    }

    public class PrintSettingPaperFoldSelectable
    {
        public bool CenterStapleAndFold { get; set; }

        public bool HalfFold { get; set; }

        public bool Off { get; set; }

        public bool TriFold { get; set; }

        public bool ZFold { get; set; }
    }

    public class PrintSettingPageStamp
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingPageStampSelectable Selectable { get; } = new PrintSettingPageStampSelectable();

        public PrintOnOffType Default { get; set; }

        public PrintSettingPageStampColor Color { get; } = new PrintSettingPageStampColor();

        public PrintSettingPageStampCoverSheet CoverSheet { get; } = new PrintSettingPageStampCoverSheet();

        public PrintSettingPageStampNumberType NumberType { get; } = new PrintSettingPageStampNumberType();

        public PrintSettingPageStampPosition Position { get; } = new PrintSettingPageStampPosition();
    }

    public class PrintSettingPageStampPosition
    {
        public PrintSettingPageStampPositionSelectable Selectable { get; } = new PrintSettingPageStampPositionSelectable();

        public PrintStampPositionType Default { get; set; }
    }

    public class PrintSettingPageStampPositionSelectable
    {
        public bool Bottom { get; set; }

        public bool BottomLeft { get; set; }

        public bool BottomRight { get; set; }

        public bool Center { get; set; }

        public bool Left { get; set; }

        public bool Right { get; set; }

        public bool Top { get; set; }

        public bool TopLeft { get; set; }

        public bool TopRight { get; set; }
    }

    public class PrintSettingPageStampNumberType
    {
        public PrintSettingPageStampNumberTypeSelectable Selectable { get; } = new PrintSettingPageStampNumberTypeSelectable();

        public PrintPageStampNumberType Default { get; set; }
    }

    public class PrintSettingPageStampNumberTypeSelectable
    {
        public bool Type1 { get; set; }

        public bool Type2 { get; set; }

        public bool Type3 { get; set; }

        public bool Type4 { get; set; }

        public bool Type5 { get; set; }
    }

    public class PrintSettingPageStampCoverSheet
    {
        public PrintSettingPageStampCoverSheetSelectable Selectable { get; } = new PrintSettingPageStampCoverSheetSelectable();

        public PrintPageStampCoverSheetType Default { get; set; }
    }

    public class PrintSettingPageStampCoverSheetSelectable
    {
        public bool BackOnly { get; set; }

        public bool FrontAndBack { get; set; }

        public bool NotPrint { get; set; }
    }

    public class PrintSettingPageStampColor
    {
        public PrintSettingPageStampColorSelectable Selectable { get; } = new PrintSettingPageStampColorSelectable();

        public PrintStampColorType Default { get; set; }
    }

    public class PrintSettingPageStampColorSelectable
    {
        public bool Black { get; set; }

        public bool Blue { get; set; }

        public bool Cyan { get; set; }

        public bool Green { get; set; }

        public bool Magenta { get; set; }

        public bool Red { get; set; }

        public bool Yellow { get; set; }
    }

    public class PrintSettingPageStampSelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }
    }

    public class PrintSettingOutputTray
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintOutputTrayType Default { get; set; }
    }

    public class PrintSettingOutputStyle
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintOutputStyleType Default { get; set; }
    }

    public class PrintSettingDateStamp
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingDateStampSelectable Selectable { get; } = new PrintSettingDateStampSelectable();

        public PrintOnOffType Default { get; set; }

        public PrintSettingDateStampColor Color { get; } = new PrintSettingDateStampColor();

        public PrintSettingDateStampDateFormat DateFormat { get; } = new PrintSettingDateStampDateFormat();

        public PrintSettingDateStampPages Pages { get; } = new PrintSettingDateStampPages();

        public PrintSettingDateStampPosition Position { get; } = new PrintSettingDateStampPosition();

        public PrintSettingDateStampTimeFormat TimeFormat { get; } = new PrintSettingDateStampTimeFormat();
    }

    public class PrintSettingDateStampTimeFormat
    {
        public PrintSettingDateStampTimeFormatSelectable Selectable { get; } = new PrintSettingDateStampTimeFormatSelectable();

        public PrintTimeFormatType Default { get; set; }
    }

    public class PrintSettingDateStampTimeFormatSelectable
    {
        public bool hm { get; set; }

        public bool Hm { get; set; }

        public bool NotDisplay { get; set; }
    }

    public class PrintSettingDateStampPosition
    {
        public PrintSettingDateStampPositionSelectable Selectable { get; } = new PrintSettingDateStampPositionSelectable();

        public PrintStampPositionType Default { get; set; }
    }

    public class PrintSettingDateStampPositionSelectable
    {
        public bool Bottom { get; set; }

        public bool BottomLeft { get; set; }

        public bool BottomRight { get; set; }

        public bool Center { get; set; }

        public bool Left { get; set; }

        public bool Right { get; set; }

        public bool Top { get; set; }

        public bool TopLeft { get; set; }

        public bool TopRight { get; set; }
    }

    public class PrintSettingDateStampPages
    {
        public PrintSettingDateStampPagesSelectable Selectable { get; } = new PrintSettingDateStampPagesSelectable();

        public PrintDateStampPagesType Default { get; set; }
    }

    public class PrintSettingDateStampPagesSelectable
    {
        public bool AllPages { get; set; }

        public bool FistPageOnly { get; set; }
    }

    public class PrintSettingDateStampDateFormat
    {
        public PrintSettingDateStampDateFormatSelectable Selectable { get; } = new PrintSettingDateStampDateFormatSelectable();

        public PrintDateFormatType Default { get; set; }
    }

    public class PrintSettingDateStampDateFormatSelectable
    {
        public bool dMMMyyyy { get; set; }

        public bool dMyy { get; set; }

        public bool Mdyy { get; set; }

        public bool MMMdyyyy { get; set; }

        public bool yyMd { get; set; }
    }

    public class PrintSettingDateStampColor
    {
        public PrintSettingDateStampColorSelectable Selectable { get; } = new PrintSettingDateStampColorSelectable();

        public PrintStampColorType Default { get; set; }
    }

    public class PrintSettingDateStampColorSelectable
    {
        public bool Black { get; set; }

        public bool Blue { get; set; }

        public bool Cyan { get; set; }

        public bool Green { get; set; }

        public bool Magenta { get; set; }

        public bool Red { get; set; }

        public bool Yellow { get; set; }
    }

    public class PrintSettingDateStampSelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }
    }

    public class PrintSettingCopyProtect
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingCopyProtectSelectable Selectable { get; } = new PrintSettingCopyProtectSelectable();

        public PrintOnOffType Default { get; set; }

        public PrintSettingCopyProtectCopyGuard CopyGuard { get; } = new PrintSettingCopyProtectCopyGuard();

        public PrintSettingCopyProtectDetail Detail { get; } = new PrintSettingCopyProtectDetail();

        public PrintSettingCopyProtectPasswordCopy PasswordCopy { get; } = new PrintSettingCopyProtectPasswordCopy();

        public PrintSettingCopyProtectPattern Pattern { get; } = new PrintSettingCopyProtectPattern();
    }

    public class PrintSettingCopyProtectPattern
    {
        public PrintSettingCopyProtectPatternSelectable Selectable { get; } = new PrintSettingCopyProtectPatternSelectable();

        public System.Collections.Generic.List<PrintCopyProtectPatternType> Defaults { get; } = new System.Collections.Generic.List<PrintCopyProtectPatternType>();

        public PrintSettingCopyProtectPatternAngle Angle { get; } = new PrintSettingCopyProtectPatternAngle();

        public PrintSettingCopyProtectPatternDateFormat DateFormat { get; } = new PrintSettingCopyProtectPatternDateFormat();

        public PrintSettingCopyProtectPatternDistributionNumber DistributionNumber { get; } = new PrintSettingCopyProtectPatternDistributionNumber();

        public PrintSettingCopyProtectPatternPresetStamp PresetStamp { get; } = new PrintSettingCopyProtectPatternPresetStamp();

        public PrintSettingCopyProtectPatternTimeFormat TimeFormat { get; } = new PrintSettingCopyProtectPatternTimeFormat();
    }

    public class PrintSettingCopyProtectPatternTimeFormat
    {
        public PrintSettingCopyProtectPatternTimeFormatSelectable Selectable { get; } = new PrintSettingCopyProtectPatternTimeFormatSelectable();

        public PrintTimeFormatType Default { get; set; }
    }

    public class PrintSettingCopyProtectPatternTimeFormatSelectable
    {
        public bool hm { get; set; }

        public bool Hm { get; set; }

        public bool NotDisplay { get; set; }
    }

    public class PrintSettingCopyProtectPatternPresetStamp
    {
        public int[] UserRegisteredStampIndex { get; set; }

        public PrintCopyProtectPresetStampType Default { get; set; }
    }

    public class PrintSettingCopyProtectPatternDistributionNumber
    {
        public PrintSettingCopyProtectPatternDistributionNumberSelectable Selectable { get; } = new PrintSettingCopyProtectPatternDistributionNumberSelectable();

        public PrintCopyProtectDistributionNumberType Default { get; set; }

        public int Number { get; set; }
    }

    public class PrintSettingCopyProtectPatternDistributionNumberSelectable
    {
        public bool NumberOnly { get; set; }

        public bool PutZerosInFront { get; set; }
    }

    public class PrintSettingCopyProtectPatternDateFormat
    {
        public PrintSettingCopyProtectPatternDateFormatSelectable Selectable { get; } = new PrintSettingCopyProtectPatternDateFormatSelectable();

        public PrintDateFormatType Default { get; set; }
    }

    public class PrintSettingCopyProtectPatternDateFormatSelectable
    {
        public bool dMMMyyyy { get; set; }

        public bool dMyy { get; set; }

        public bool Mdyy { get; set; }

        public bool MMMdyyyy { get; set; }

        public bool yyMd { get; set; }
    }

    public class PrintSettingCopyProtectPatternAngle
    {
        public PrintCopyProtectAngleType Default { get; set; }
    }

    public class PrintSettingCopyProtectPatternSelectable
    {
        public bool Date { get; set; }

        public bool DistributionNumber { get; set; }

        public bool JobNumber { get; set; }

        public bool Off { get; set; }

        public bool Preset { get; set; }

        public bool SerialNumber { get; set; }

        public bool Space { get; set; }

        public bool Time { get; set; }

        public bool UserRegisterd { get; set; }
    }

    public class PrintSettingCopyProtectPasswordCopy
    {
        public PrintSettingCopyProtectPasswordCopySelectable Selectable { get; } = new PrintSettingCopyProtectPasswordCopySelectable();

        public string Password { get; set; }

        public PrintOnOffType Default { get; set; }
    }

    public class PrintSettingCopyProtectPasswordCopySelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }
    }

    public class PrintSettingCopyProtectDetail
    {
        public PrintSettingCopyProtectDetailEffect Effect { get; } = new PrintSettingCopyProtectDetailEffect();

        public PrintSettingCopyProtectDetailColor Color { get; } = new PrintSettingCopyProtectDetailColor();

        public PrintSettingCopyProtectDetailTextSize TextSize { get; } = new PrintSettingCopyProtectDetailTextSize();

        public PrintSettingCopyProtectDetailDensity Density { get; } = new PrintSettingCopyProtectDetailDensity();

        public PrintSettingCopyProtectDetailContrast Contrast { get; } = new PrintSettingCopyProtectDetailContrast();

        public PrintSettingCopyProtectDetailComposition Composition { get; } = new PrintSettingCopyProtectDetailComposition();

        public PrintSettingCopyProtectDetailBackground Background { get; } = new PrintSettingCopyProtectDetailBackground();
    }

    public class PrintSettingCopyProtectDetailBackground
    {
        public PrintSettingCopyProtectDetailBackgroundSelectable Selectable { get; } = new PrintSettingCopyProtectDetailBackgroundSelectable();

        public PrintCopyProtectBackgroundType Default { get; set; }
    }

    public class PrintSettingCopyProtectDetailBackgroundSelectable
    {
        public bool Beam { get; set; }

        public bool Chain { get; set; }

        public bool Circle { get; set; }

        public bool Diamond { get; set; }

        public bool Fan { get; set; }

        public bool Stripe { get; set; }

        public bool Sunflower { get; set; }

        public bool Wave { get; set; }
    }

    public class PrintSettingCopyProtectDetailComposition
    {
        public PrintCopyProtectCompositionType Default { get; set; }
    }

    public class PrintSettingCopyProtectDetailContrast
    {
        public PrintCopyProtectContrastType Default { get; set; }
    }

    public class PrintSettingCopyProtectDetailDensity
    {
        public PrintCopyProtectDensityType Default { get; set; }
    }

    public class PrintSettingCopyProtectDetailTextSize
    {
        public PrintCopyProtectTextSizeType Default { get; set; }
    }

    public class PrintSettingCopyProtectDetailColor
    {
        public PrintCopyProtectColorType Default { get; set; }
    }

    public class PrintSettingCopyProtectDetailEffect
    {
        public PrintCopyProtectEffectType Default { get; set; }
    }

    public class PrintSettingCopyProtectCopyGuard
    {
        public PrintSettingCopyProtectCopyGuardSelectable Selectable { get; } = new PrintSettingCopyProtectCopyGuardSelectable();

        public PrintOnOffType Default { get; set; }
    }

    public class PrintSettingCopyProtectCopyGuardSelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }
    }

    public class PrintSettingCopyProtectSelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }
    }

    public class PrintSettingColor
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingColorSelectable Selectable { get; } = new PrintSettingColorSelectable();

        public PrintColorType Default { get; set; }
    }

    public class PrintSettingColorSelectable
    {
        public bool Color { get; set; }

        public bool Monochrome { get; set; }
    }

    public class PrintSettingStaple
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingStapleSelectable Selectable { get; } = new PrintSettingStapleSelectable();
    }

    public class PrintSettingStapleSelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }

        public bool Center { get; set; }

        public bool Left { get; set; }

        public bool Right { get; set; }

        public bool Side { get; set; }
    }

    public class PrintSettingPunch
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingPunchSelectable Selectable { get; } = new PrintSettingPunchSelectable();

        public PrintPunchType Default { get; set; }
    }

    public class PrintSettingPunchSelectable
    {
        public bool Off { get; set; }

        public bool On { get; set; }

        public bool TwoHole { get; set; }

        public bool ThreeHole { get; set; }

        public bool FourHole { get; set; }
    }

    public class PrintSettingDuplex
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public PrintSettingDuplexSelectable Selectable { get; } = new PrintSettingDuplexSelectable();

        public PrintDuplexType Default { get; set; }
    }

    public class PrintSettingDuplexSelectable
    {
        public bool Duplex { get; set; }

        public bool Simplex { get; set; }
    }

    public class PrintSettingCopies
    {
        public bool Visible { get; set; }

        public bool AllowEdit { get; set; }

        public int Count { get; set; }
    }
}
