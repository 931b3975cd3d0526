/*
 * Gives the file extension without a dot: "json" and "xml" for those two formats, and "tmp" for
 * every other format.
 */
namespace ZenmeBex.Contracts.Enums {
    public static class ReportFormatHelper {
        public static string ToExtension(this ReportFormat format) {
            switch(format) {
                case ReportFormat.Json:
                    return "json";

                case ReportFormat.Xml:
                    return "xml";

                default:
                    return "tmp";
            }
        }
    }
}
