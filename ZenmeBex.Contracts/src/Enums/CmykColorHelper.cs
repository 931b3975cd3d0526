/*
 * Maps a colour name to a CmykColor, ignoring case through ToLowerInvariant, so "Cyan Ink" and
 * "cyan" both give Cyan. Any other text, including names with extra spaces, gives Undefined, and
 * null throws.
 */
namespace ZenmeBex.Contracts.Enums {
    public static class CmykColorHelper {
        public static CmykColor Parse(string input) {
            switch(input.ToLowerInvariant()) {
                case "black":
                case "black ink":
                    return CmykColor.Black;

                case "cyan":
                case "cyan ink":
                    return CmykColor.Cyan;

                case "magenta":
                case "magenta ink":
                    return CmykColor.Magenta;

                case "yellow":
                case "yellow ink":
                    return CmykColor.Yellow;

                default:
                    return CmykColor.Undefined;
            }
        }
    }
}
