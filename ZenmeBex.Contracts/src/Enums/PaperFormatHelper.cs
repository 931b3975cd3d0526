/*
 * Maps paper sizes to PaperFormat, either from exact size text in ParseJba or from two side
 * lengths in Parse.
 */
using System;

namespace ZenmeBex.Contracts.Enums {
    public static class PaperFormatHelper {
        /// <summary>
        /// Matching is exact, case-sensitive and accepts both orientations. The separator differs
        /// by size: lowercase x for A6, A5 and A2, capital X for A4, A3, Letter and Legal, so "210
        /// x 297" gives Unknown.
        /// </summary>
        public static PaperFormat ParseJba(string input) {
            switch(input) {
                case "105 x 148":
                case "148 x 105":
                    return PaperFormat.A6;

                case "148 x 210":
                case "210 x 148":
                    return PaperFormat.A5;

                case "297 X 210":
                case "210 X 297":
                    return PaperFormat.A4;

                case "297 X 420":
                case "420 X 297":
                    return PaperFormat.A3;

                case "420 x 594":
                case "594 x 420":
                    return PaperFormat.A2;

                case "216 X 279":
                case "279 X 216":
                    return PaperFormat.Letter;

                case "216 X 356":
                case "356 X 216":
                    return PaperFormat.Legal;

                default:
                    return PaperFormat.Unknown;
            }
        }

        /// <summary>
        /// Uses only the short side, except to tell Legal from Letter: 210x297 gives A4, 216x279
        /// Letter, 216x356 Legal and 297x420 A3. Any short side above 290 is A3, so 420x594 is as
        /// well, and a short side of 200 or less, such as 148, gives Unknown.
        /// </summary>
        public static PaperFormat Parse(double width, double height) {
            var shortSize = Math.Min(width, height);
            var longSize = Math.Max(width, height);

            if(shortSize>290) {
                return PaperFormat.A3;
            }

            if(shortSize>215) {
                return longSize>300 ? PaperFormat.Legal : PaperFormat.Letter;
            }

            return shortSize>200 ? PaperFormat.A4 : PaperFormat.Unknown;
        }
    }
}
