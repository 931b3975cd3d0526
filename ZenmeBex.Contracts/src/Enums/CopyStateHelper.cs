/*
 * Turns job-state values into a CopyState in two forms: Parse reads state words and ParseIpp reads
 * numeric codes given as strings. Both fall back to Error for anything they do not know.
 */
namespace ZenmeBex.Contracts.Enums {
    public static class CopyStateHelper {
        /// <summary>
        /// Matching is case-sensitive. "completed-errors" still counts as Printed, and "terminated"
        /// and unknown text both give Error.
        /// </summary>
        public static CopyState Parse(string input) {
            switch(input) {
                case "completed-normal":
                case "completed-errors":
                    return CopyState.Printed;

                case "terminated":
                    return CopyState.Error;

                case "deleted":
                    return CopyState.Deleted;

                case "not-completed":
                    return CopyState.Printing;

                default:
                    return CopyState.Error;
            }
        }

        /// <summary>
        /// Codes are compared as strings, so "09" or " 9" fall to the default Error rather than
        /// Printed.
        /// </summary>
        public static CopyState ParseIpp(string input) {
            switch(input) {
// Pending, PendingHeld, Processing, ProcessingStopped
                case "3":
                case "4":
                case "5":
                case "6":
                    return CopyState.Printing;

                case "7":
                    return CopyState.Deleted;

                case "8":
                    return CopyState.Error;

                case "9":
                    return CopyState.Printed;

                default:
                    return CopyState.Error;
            }
        }
    }
}
