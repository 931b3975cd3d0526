namespace ZenmeBex.ScanBackend
{
    using ZenmeBex.Contracts.Configuration;
    using ZenmeBex.Contracts.Utils;

    /// <summary>
    /// Class that handles notifications to admin for remaining OCR volume.
    /// </summary>
    public class OcrVolumeNotify
    {
        /// <summary>
        /// Checks if an OCR notification should be sent.
        /// </summary>
        /// <param name="config">The mail config object.</param>
        /// <param name="volume">The volume that was available at start of the day.</param>
        /// <param name="start">The volume of OCR pages that were available before the last OCR request.</param>
        /// <param name="end">The current remaining volume of OCR pages.</param>
        public static void Check(MailConfig config, int volume, int start, int end)
        {
            // The 10% threshold is checked first, so one job that crosses both 10% and 1% sends
            // only the 10% mail.
            if (Cross(10, volume, start, end))
            {
                Notify(config, 10, end);
            }
            else if (Cross(1, volume, start, end))
            {
                Notify(config, 1, end);
            }
        }

        /// <summary>
        /// Cross check.
        /// </summary>
        /// <param name="percent">The percent for the cross.</param>
        /// <param name="volume">The volume that was available at start of the day.</param>
        /// <param name="start">The volume of OCR pages that were available before the last OCR request.</param>
        /// <param name="end">The current remaining volume of OCR pages.</param>
        /// <returns>True if the calculated percent is between start and end.</returns>
        private static bool Cross(int percent, int volume, int start, int end)
        {
            // Integer division truncates the threshold, e.g. volume 250 at 10% gives 25 and at 1%
            // gives 2. With volume below 100 the 1% threshold is 0.
            int v = volume * percent / 100;
            // True only when this job moved the remainder from above the threshold to at or below
            // it, so each threshold mails once per crossing rather than on every later job.
            return start > v && end <= v;
        }

        /// <summary>
        /// Send an email notify.
        /// </summary>
        /// <param name="config">The mail config.</param>
        /// <param name="percent">The percentage amount.</param>
        /// <param name="remain">The remaining OCR pages in volume.</param>
        public static void Notify(MailConfig config, int percent, int remain)
        {
            NotifyHelper h = new NotifyHelper(config);
            string subject = string.Format("Remaining volume of OCR pages is less than {0}%", percent);
            // The used share is stated as 100 minus the threshold, e.g. 90% used for the 10%
            // threshold.
            string message = string.Format("ZenmeBex detected that you used more than {0}% of volume of OCR pages. You have {1} pages remaining.", 100 - percent, remain);

            h.NotifyAdmin(subject, message);
        }
    }
}
