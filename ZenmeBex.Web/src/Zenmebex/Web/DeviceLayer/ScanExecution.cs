/*
 * Defines ScanExecutionResult implementations. The error result always reports failure with a
 * message and no scan ID. The Kyocera result derives its success from its State and its scan ID
 * from KyoScanId.
 */
namespace ZenmeBex.Web.DeviceLayer
{
    #region Errors

    public class ErrorScanExecutionResult : ScanExecutionResult
    {
        public string Message { get; set; }

        public ErrorScanExecutionResult(string message)
        {
            Message = message;
        }

        public bool Result
        {
            get { return false; }
        }

        public string ScanId
        {
            get { return null; }
        }
    }

    #endregion

    #region Kyocera

    public class KyoceraScanExecutionResult : ScanExecutionResult
    {
        public string KyoScanId { get; set; }
        public string ScanJobId { get; set; }
        public string State { get; set; }
        public string Message { get; set; }

        public bool Result
        {
            // Only these two exact, case-sensitive states count as success, so any other value,
            // including null, is a failure.
            get { return State == "finished" || State == "running"; }
        }

        public string ScanId => KyoScanId;
    }

    #endregion
}
