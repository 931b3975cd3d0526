/*
 * Converts the sides, color and finishing enums into two string forms: IPP values and the
 * ToXeroxWs terms. It also parses IPP strings back into the enums. Each parser turns any string it
 * does not recognise into NotSelected. PrinterCapabilities relies on that value to drop
 * unsupported entries.
 */
namespace ZenmeBex.Ipp
{
    /// <summary>
    /// see http://www.pwg.org/pipermail/ipp/2002-August/016887.html
    /// </summary>
    public static class PrintOptionsHelper
    {
        /// <summary>
        /// Every value other than the two two-sided ones, NotSelected included, becomes
        /// "one-sided". An IPP request therefore always gets a concrete sides keyword.
        /// </summary>
        public static string ToIpp(this SidesOption option)
        {
            switch (option)
            {
                case SidesOption.OneSided:
                    return "one-sided";
                case SidesOption.TwoSidedLongEdge:
                    return "two-sided-long-edge";
                case SidesOption.TwoSidedShortEdge:
                    return "two-sided-short-edge";
                default:
                    return "one-sided";
            }
        }

        /// <summary>
        /// NotSelected gives an empty string. Both two-sided variants become "TwoSided", so the
        /// long-edge or short-edge choice is lost in this form.
        /// </summary>
        public static string ToXeroxWs(this SidesOption option)
        {
            switch (option)
            {
                case SidesOption.NotSelected:
                    return string.Empty;
                case SidesOption.TwoSidedLongEdge:
                case SidesOption.TwoSidedShortEdge:
                    return "TwoSided";
            }

            // Any other value falls through to its enum name; for example, OneSided gives
            // "OneSided".
            return option.ToString();
        }

        /// <summary>
        /// Matches the keyword exactly and is case-sensitive, so "One-Sided" is not recognised. Any
        /// other string, including null, gives NotSelected.
        /// </summary>
        public static SidesOption ToSides(string value)
        {
            switch (value)
            {
                case "one-sided":
                    return SidesOption.OneSided;
                case "two-sided-long-edge":
                    return SidesOption.TwoSidedLongEdge;
                case "two-sided-short-edge":
                    return SidesOption.TwoSidedShortEdge;
                default:
                    return SidesOption.NotSelected;
            }
        }

        /// <summary>
        /// Every value other than Monochrome and Color, NotSelected included, maps to "auto".
        /// </summary>
        public static string ToIpp(this ColorOption option)
        {
            switch (option)
            {
                case ColorOption.Monochrome:
                    return "monochrome";
                case ColorOption.Color:
                    return "color";
                default:
                    return "auto";
            }
        }

        /// <summary>
        /// Unlike ToIpp, NotSelected gives an empty string here. Any other unlisted value gives
        /// "Auto".
        /// </summary>
        public static string ToXeroxWs(this ColorOption option)
        {
            switch (option)
            {
                case ColorOption.Monochrome:
                    return "MonochromeGrayscale";
                case ColorOption.Color:
                    return "Color";
                case ColorOption.NotSelected:
                    return string.Empty;
                default:
                    return "Auto";
            }
        }

        /// <summary>
        /// Only "monochrome" and "color" are recognised. A printer that lists "auto" therefore adds
        /// nothing to ColorOptions for it.
        /// </summary>
        public static ColorOption ToColor(string value)
        {
            switch (value)
            {
                case "monochrome":
                    return ColorOption.Monochrome;
                case "color":
                    return ColorOption.Color;
                default:
                    return ColorOption.NotSelected;
            }
        }



        /// <summary>
        /// Finishings are sent as decimal strings. NotSelected and any option not listed here, such
        /// as Trim or Bale, fall back to "3", the same string as None.
        /// </summary>
        public static string ToIpp(this FinishingOption option)
        {
            switch (option)
            {
                case FinishingOption.None:
                    return "3";
                case FinishingOption.Staple:
                    return "4";
                case FinishingOption.Punch:
                    return "5";
                case FinishingOption.Cover:
                    return "6";
                case FinishingOption.Bind:
                    return "7";
                case FinishingOption.SaddleStitch:
                    return "8";
                case FinishingOption.EdgeStitch:
                    return "9";
                case FinishingOption.Fold:
                    return "10";
                case FinishingOption.BookletMaker:
                    return "13";
                default:
                    return "3";
            }
        }

        /// <summary>
        /// Reverses ToIpp and needs the exact decimal text, so "04" or an unlisted number such as
        /// "11" gives NotSelected. None survives a round trip through "3"; NotSelected does not.
        /// </summary>
        public static FinishingOption ToFinishings(string value)
        {
            switch (value)
            {
                case "3":
                    return FinishingOption.None;
                case "4":
                    return FinishingOption.Staple;
                case "5":
                    return FinishingOption.Punch;
                case "6":
                    return FinishingOption.Cover;
                case "7":
                    return FinishingOption.Bind;
                case "8":
                    return FinishingOption.SaddleStitch;
                case "9":
                    return FinishingOption.EdgeStitch;
                case "10":
                    return FinishingOption.Fold;
                case "13":
                    return FinishingOption.BookletMaker;
                default:
                    return FinishingOption.NotSelected;
            }
        }
    }
}
