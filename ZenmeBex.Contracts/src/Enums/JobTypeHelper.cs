/*
 * Sorts job type names or numbers into the JobType groups.
 */
namespace ZenmeBex.Contracts.Enums {
    public static class JobTypeHelper {
        /// <summary>
        /// Lowercases with the current culture, then groups the names. Fax and store-files jobs
        /// count as Scan, report and internet-receive as Print, and delayed, proof and secure print
        /// as SecurePrint. "other" and any unlisted name give Unknown, and null throws.
        /// </summary>
        public static JobType Parse(string input) {
            switch(input.ToLower()) {
                case "copy":
                case "scan-to-print":
                    return JobType.Copy;

                case "print":
                case "print-files":
                case "report":
                case "internet-receive":
                    return JobType.Print;

                case "delayed-print":
                case "proof-print":
                case "secure-print":
                    return JobType.SecurePrint;

                case "scan":
                case "scan-to-email":
                case "scan-to-fax":
                case "scan-to-ifax":
                case "store-files":
                case "embedded-fax-receive":
                case "embedded-fax-send":
                case "fax-send":
                case "fax-receive":
                case "internet-fax":
                    return JobType.Scan;

                case "other":
                default:
                    return JobType.Unknown;
            }
        }

        /// <summary>
        /// Only 1, 2 and 3 are known, and this overload never returns SecurePrint.
        /// </summary>
        public static JobType Parse(int type) {
            switch(type) {
                case 1:
                    return JobType.Copy;

                case 2:
                    return JobType.Print;

                case 3:
                    return JobType.Scan;

                default:
                    return JobType.Unknown;
            }
        }
    }
}
