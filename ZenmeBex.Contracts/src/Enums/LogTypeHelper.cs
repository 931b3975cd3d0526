/*
 * Gives each log type a relative folder and a fixed file base name; Web uses "logs" and Service
 * goes one level up into services/logs. Any other type gets empty strings from both methods.
 */
namespace ZenmeBex.Contracts.Enums {
    public static class LogTypeHelper {
        public static string Directory(this LogType type) {
            switch(type) {
                case LogType.Web:
                    return "logs";

                case LogType.Service:
                    return "../services/logs";

                default:
                    return string.Empty;
            }
        }

        public static string Name(this LogType type) {
            switch(type) {
                case LogType.Web:
                    return "zenmebex";

                case LogType.Service:
                    return "odService";

                default:
                    return string.Empty;
            }
        }
    }
}
