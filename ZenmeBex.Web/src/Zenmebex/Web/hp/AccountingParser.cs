/*
 * Converts a job statistics record reported by a device into a Copy entity for accounting.
 * ParseJob handles print jobs and locally sourced scan jobs. It creates one Copy stamped with the
 * device context id and completion time, then folds each sheet set into per-paper-format
 * Accounting entries. ParseFormat maps media sizes to formats, and the AddPages extension splits
 * impressions by colour. The final state comes from ParseDoneStatus, while any other job category
 * or a missing detail block yields null.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using OXPd.Domain.Media;
using OXPd.Domain.Statistics;
using NLog;
using System;
using System.Linq;

namespace ZenmeBex.Web.hp
{
    public class AccountingParser
    {

        public static Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns null when the category is neither print nor scan, when a print job has no
        /// printInfo, or when a scan job has no scanInfo or did not come from the local copy
        /// source, so callers must handle null. serverContextId is stored as the device Ip.
        /// </summary>
        public static Copy ParseJob(JobStatisticsData data, String serverContextId)
        {
            Copy copy = null;
            Log.Trace("Received job category: {0}, source: {1}, app: {2}", data.jobInfo.jobCategory, data.jobInfo.jobDataSource,data.jobInfo.applicationName);
            if (data.jobInfo.jobCategory == OXPd.Domain.Job.JobCategory.CATEGORY_PRINT && data.printInfo != null)
            {
                // Type starts as Print and may be switched to Copy below.
                copy = new Copy()
                {
                    Device = new Device() { Ip = serverContextId },
                    Finished = data.jobInfo.jobDoneTimestamp.time,
                    Type = JobType.Print
                };

                if (data.driverInfo != null)
                {
                    copy.Name = data.driverInfo.applicationName;
                    copy.Title = data.driverInfo.fileName;
                }

                if (data.jobInfo.jobDataSource == OXPd.Domain.Job.JobDataSource.SOURCE_LOCAL_COPY)
                {
                    // A local-copy job counts as Copy when the application name is null, empty, or
                    // contains "Copy" as a case-sensitive match; any other name keeps it as Print.
                    if (String.IsNullOrEmpty(data.jobInfo.applicationName) || data.jobInfo.applicationName.Contains("Copy")) {
                        copy.Type = JobType.Copy;
                    }
                }

                // The authenticated user from extendedUserInfo wins over the driver's user name;
                // if neither block exists, JobOwner is left unset.
                if (data.extendedUserInfo != null)
                {
                    copy.JobOwner = data.extendedUserInfo.authenticatedUserInfo.userName;
                }
                else if (data.driverInfo != null)
                {
                    copy.JobOwner = data.driverInfo.userName;
                }

                // Sheet sets with the same format merge into one Accounting, so the list holds at
                // most one entry per PaperFormat. Example: two one-sided black sets of ID_A4 with
                // counts 3 and 5 give one entry with Sheets 8 and BlackwhiteImpression 8.
                foreach (PrintedSheetSet set in data.printInfo.printedSheetInfo.printedSheetSets)
                {
                    PaperFormat format = ParseFormat(set.mediaSizeId);
                    Accounting acc = copy.Accountings.FirstOrDefault(e => e.Format == format);

                    if (acc == null)
                    {

                        acc = new Accounting { Format = ParseFormat(set.mediaSizeId) };
                        copy.Accountings.Add(acc);
                    }

                    // Sheets counts physical sheets, while the impression totals below count
                    // printed sides.
                    acc.Sheets += (int)set.count;

                    // front page
                    acc.AddPages(set.frontImpressionClassification, (int)set.count);

                    // back page only against plex
                    if (set.plex == OXPd.Domain.Statistics.Plex.TWO_SIDED_L)
                    {
                        // Only TWO_SIDED_L adds the back side, so any other plex value counts the
                        // front side only.
                        acc.AddPages(set.backImpressionClassification, (int)set.count);
                    }
                }

            }
            else if (data.jobInfo.jobCategory == OXPd.Domain.Job.JobCategory.CATEGORY_SCAN || data.jobInfo.jobCategory == OXPd.Domain.Job.JobCategory.CATEGORY_BOX_SCAN)
            {
                // Scans from any source other than the local copy source, or without scanInfo,
                // produce no Copy and return null.
                if (data.jobInfo.jobDataSource == OXPd.Domain.Job.JobDataSource.SOURCE_LOCAL_COPY && data.scanInfo != null)
                {
                    copy = new Copy()
                    {
                        Device = new Device() { Ip = serverContextId },
                        Finished = data.jobInfo.jobDoneTimestamp.time,
                        Type = JobType.Scan
                    };

                    // Unlike print jobs, there is no driver fallback, so scan owners come only
                    // from extendedUserInfo.
                    if (data.extendedUserInfo != null)
                    {
                        copy.JobOwner = data.extendedUserInfo.authenticatedUserInfo.userName;
                    }

                    foreach (ScannedSheetSet set in data.scanInfo.scannedSheetInfo.scannedSheetSets)
                    {
                        PaperFormat format = ParseFormat(set.mediaSizeId);

                        Accounting acc = copy.Accountings.FirstOrDefault(e => e.Format == format);

                        if (acc == null)
                        {

                            acc = new Accounting { Format = ParseFormat(set.mediaSizeId) };
                            copy.Accountings.Add(acc);
                        }

                        acc.Sheets += (int)set.count;

                        // Scans ignore impression classification and add every scanned side to
                        // StandardColourImpression. Example: a two-sided set of 4 adds Sheets 4
                        // and StandardColourImpression 8.
                        acc.StandardColourImpression += (int)set.count;
                        if (set.plex == OXPd.Domain.Statistics.Plex.TWO_SIDED_L)
                        {
                            acc.StandardColourImpression += (int)set.count;
                        }
                    }
                }
            }

            if(copy != null)
            {
                copy.State = ParseDoneStatus(data.jobInfo.jobDoneStatus);
            }
           
            return copy;
        }

        /// <summary>
        /// Any status other than DONE_FAILED and DONE_CANCELED, including unrecognised values, maps
        /// to Printed. Putting the default label first does not change this, because switch
        /// matching does not depend on label order.
        /// </summary>
        public static CopyState ParseDoneStatus(OXPd.Domain.Job.JobDoneStatus status)
        {

            switch (status)
            {
                default:
                    return CopyState.Printed;
                case OXPd.Domain.Job.JobDoneStatus.DONE_FAILED:
                    return CopyState.Error;
                case OXPd.Domain.Job.JobDoneStatus.DONE_CANCELED:
                    return CopyState.Canceled;
            }

        }

        /// <summary>
        /// Maps device media size ids to the PaperFormat used as the Accounting key, with some ids
        /// sharing one format. Any unlisted id is logged as a warning and returned as Unknown, so
        /// all unknown sizes merge into one entry.
        /// </summary>
        private static PaperFormat ParseFormat(MediaSizeId mediaSizeId)
        {
            switch (mediaSizeId)
            {
                case MediaSizeId.ID_INVITATION_ENVELOPE:
                    return PaperFormat.OTHER;

                case MediaSizeId.ID_LIGAL:
                    return PaperFormat.OTHER2;

                case MediaSizeId.ID_OFFICIO:
                    return PaperFormat.A4;

                case MediaSizeId.ID_LETTER:

                    return PaperFormat.A5;
                case MediaSizeId.ID_LEDGER:

                    return PaperFormat.A3;
                case MediaSizeId.ID_A3:
                    return PaperFormat.A2;

                case MediaSizeId.ID_A4:
                case MediaSizeId.ID_A4_PLAIN:
                    return PaperFormat.A1;
                case MediaSizeId.ID_A4_OVER_25_PCT:
                case MediaSizeId.ID_A3_EXTRA:
                    return PaperFormat.A0;
                case MediaSizeId.ID_TABLOID:
                    return PaperFormat.A6;

                default:
                    Log.Warn("Unknown media size: {0}", mediaSizeId);
                    return PaperFormat.Unknown;

            }
        }
    }

    public static class AccountingExtension
    {

        /// <summary>
        /// Adds count to the black-and-white or the colour tally according to the classification.
        /// Any other classification value matches no case, so those sides appear in neither total.
        /// </summary>
        public static void AddPages(this Accounting acc, OXPd.Domain.Statistics.ImpressionClassification colority, int count)
        {
            switch (colority)
            {
                case ImpressionClassification.BLACK:
                    {
                        acc.BlackwhiteImpression += count;
                        break;
                    }
                case ImpressionClassification.COLOR:
                    {
                        acc.StandardColourImpression += count;
                        break;
                    }
            }
        }

    }
}
