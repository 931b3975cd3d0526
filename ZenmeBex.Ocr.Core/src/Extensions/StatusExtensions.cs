/*
 * Treats Completed, ProcessingFailed and Canceled as the terminal statuses; every other status
 * counts as not finished.
 */
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Extensions
{
    public static class StatusExtensions
    {
        public static bool IsFinished(this Status status)
        {
            return status == Status.Completed || status == Status.ProcessingFailed || status == Status.Canceled;
        }
    }
}
