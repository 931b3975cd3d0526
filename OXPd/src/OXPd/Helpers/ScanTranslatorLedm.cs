/*
 * Turns an LEDM scan callback into OXPd ScanJobEventData. The notification's resource URI is
 * downloaded as scanner-status XML, and the job with the smallest Age is taken as the current one.
 * Its LEDM job state drives both the ordinal, through ToOrdinal, and a synthesized list of event
 * codes, through ToScanJobEventCodes. The job status comes from ScanTransformerLedm, and the
 * notification's server context id is copied through unchanged.
 */
using Ledm;
using OXPd.Common;
using OXPd.Helpers.Transformers;
using OXPd.Service.Scan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;


namespace OXPd.Helpers
{
    /// <summary>
    /// Scan translation methods for LEDM device telemetry (LEDM callbacks).
    /// </summary>
    public static class ScanTranslatorLedm
    {
        /// <summary>
        /// Method to retrieve and translate to OXPd structures
        /// </summary>
        public static ScanJobEventData ToOXPdScanJobEventData(Ledm.CallbackNotificationType callbackNotification)
        {
            // The download uses a fresh WebClient with no credentials set and blocks until the
            // status XML arrives.
            WebClient wc = new WebClient();
            string data = wc.DownloadString(callbackNotification.ResourceURI);

            ScannerStatusType scannerStatus = Common.Serializer<ScannerStatusType>.FromXml(data);
            // Picks the youngest job by comparing each Age string with the minimum parsed age
            // turned back into text: ages 12, 3 and 45 give 3, which matches the second job. An
            // Age written with leading zeros, like 03, never matches, and First throws when no job
            // matches. An empty Jobs list makes Min throw.
            ScanJobInfoType currentJob = scannerStatus.Jobs.Where((job) =>
            {
                return job.Age == scannerStatus.Jobs.Min((jobWithMinAge) =>
                {
                    return uint.Parse(jobWithMinAge.Age);
                }).ToString();
            }).First();

            // This timestamp and the event timestamps all use local time at translation, not the
            // device's time.
            ScanJobEventData output = new ScanJobEventData
            {
                jobId = currentJob.JobUuid.Value,
                eventCodesWithTimestamps = ToScanJobEventCodes(currentJob.JobState), 
                ordinal = currentJob.JobState.ToOrdinal(),
                status = ScanTransformerLedm.GetOxpdScanJobStatus(currentJob), 
                serverContextId = callbackNotification.ServerContextID,
                timestamp = DateTime.Now
            };

            return output;
        }

        /// <summary>
        /// Gets the job's "ordinal" value. Use this to know if the onScanJobEvent is "JobRunning" or "JobDone".
        /// </summary>
        private static uint ToOrdinal(this Ledm.JobState jobState)
        {
            // Pending and Processing count as running, the three terminal states as done, and any
            // other state as Unknown; it is called as an extension on JobState.
            switch (jobState) {
                case Ledm.JobState.Pending:
                case Ledm.JobState.Processing:
                    return (uint) OXPd.Service.Scan.ScanJobStateEventOrdinal.JobRunning;
                case Ledm.JobState.Aborted:
                case Ledm.JobState.Canceled:
                case Ledm.JobState.Completed:
                    return (uint)OXPd.Service.Scan.ScanJobStateEventOrdinal.JobDone;
                default:
                    return (uint) OXPd.Service.Scan.ScanJobStateEventOrdinal.Unknown;
            }
        }


        #region Private methods

        /// <summary>
        /// Builds a fixed code sequence per state rather than a recorded history, so a Processing
        /// job always reports scanning, processing and transmitting as started. Unlisted states
        /// give an empty array, not null.
        /// </summary>
        private static OXPd.Service.Scan.ScanJobEventCodeWithTimestamp[] ToScanJobEventCodes(this Ledm.JobState jobState)
        {
            List<ScanJobEventCodeWithTimestamp> eventCodesWithTimestamps = new List<ScanJobEventCodeWithTimestamp>();
            switch (jobState)
            {
                case Ledm.JobState.Pending:
                case Ledm.JobState.Processing:
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.ScanningStarted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.ProcessingStarted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.TransmittingStarted);
                    break;
                case Ledm.JobState.Aborted:
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.JobFailed);
                    break;
                case Ledm.JobState.Canceled:
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.CancelingStarted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.ScanningCompleted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.CancelingCompleted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.JobCanceled);
                    break;
                case Ledm.JobState.Completed:
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.ScanningCompleted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.ProcessingCompleted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.TransmittingCompleted);
                    AddCodeWithTimestamp(eventCodesWithTimestamps, OXPd.Service.Scan.ScanJobEventCode.JobSucceeded);
                    break;
                default:
                    break;
            }
            return eventCodesWithTimestamps.ToArray();
        }

        /// <summary>
        /// Each code gets its own DateTime.Now, so the timestamps in one list are nearly equal and
        /// follow call order.
        /// </summary>
        private static void AddCodeWithTimestamp(this List<ScanJobEventCodeWithTimestamp> eventCodesWithTimestamps, ScanJobEventCode eventCodeArgument)
        {
            eventCodesWithTimestamps.Add(new ScanJobEventCodeWithTimestamp() { eventCode = eventCodeArgument, timestamp = DateTime.Now });
        }

        #endregion   
    }
}
