/*
 * Turns a device counter notification into a Copy record with accounting entries per paper format.
 * FromCounterNotify maps the job type, then builds A3 entries for large sheets and A4 entries for
 * standard sheets from the counter fields. For copy and print jobs the helpers then reduce
 * standard figures by large ones and remove duplex sheets, and AddAccounting drops empty results.
 * Scan jobs follow their own path and are booked as full colour only.
 */
namespace ZenmeBex.KonicaMinolta
{
    using KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade;
    using KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
    using NLog;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.Contracts.Enums;
    using System;

    internal class CopyConverter
    {
        /// <summary>
        /// Stores the current class logger.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Converts the <see cref="CounterNotifyRequest"/> instance into zenmebex <see cref="Copy"/> instance.
        /// </summary>
        /// <param name="e">The notification data reported by the device.</param>
        /// <returns>The copy represented by the notify request.</returns>
        public static Copy FromCounterNotify(CounterNotifyRequest e)
        {
            // Finished is the local time of conversion, not a time reported by the device.
            // long.Parse throws if UserID is not a decimal integer, which aborts the whole
            // conversion.
            var copy = new Copy {
                Type = ParseType(e.Job.Type),
                Finished = DateTime.Now,
                Name = e.Job.JobID,
                Owner = long.Parse(e.UserID)
            };

            var counter = e.Counter;

            #region Accounting

            // Only Copy, Print and Scan add entries; an Unknown job is returned without entries
            // added here.
            switch (copy.Type)
            {
                case JobType.Copy:
                    // An entry is built only when its total is positive, so either one may be
                    // null; every helper below accepts null. The reduced-colour figure is
                    // bi-colour plus single-colour.
                    var largeSheets = counter.CopyTotalLarge > 0 ? new Accounting(PaperFormat.A3, (int)counter.CopyBlackLarge, (int)(counter.CopyBiColorLarge + counter.CopySingleColorLarge),
                        (int)counter.CopyFullColorLarge, (int)counter.CopyTotalLarge) : null;
                    var standardSheets = counter.CopyTotal > 0 ? new Accounting(PaperFormat.A4, (int)counter.CopyBlack, (int)(counter.CopyBiColor + counter.CopySingleColor),
                        (int)counter.CopyFullColor, (int)counter.CopyTotal) : null;

                    // When the counted sheets exceed the originals, twice the large figures are
                    // taken off the standard ones. For example, 10 standard and 3 large sheets
                    // with 8 originals leave 4 standard sheets.
                    if (counter.CopyTotalLarge + counter.CopyTotal > counter.Originals)
                    {
                        FixLargeAccounting(standardSheets, largeSheets);
                    }

                    // Duplex savings use the larger of the reported duplex count and originals
                    // minus prints.
                    FixDuplex(Math.Max(counter.DuplexTotal, counter.Originals - counter.Prints), standardSheets, largeSheets);

                    // Standard is added before large, and null or empty entries are skipped.
                    AddAccounting(copy, standardSheets);
                    AddAccounting(copy, largeSheets);

                    break;

                case JobType.Print:
                    // Follows the same flow as Copy, except that the reduced-colour figure is
                    // bi-colour only.
                    var printLarge = counter.PrintTotalLarge > 0 ? new Accounting(PaperFormat.A3, (int)counter.PrintBlackLarge, (int)counter.PrintBiColorLarge,
                        (int)counter.PrintFullColorLarge, (int)counter.PrintTotalLarge) : null;
                    var printNormal = counter.PrintTotal > 0 ? new Accounting(PaperFormat.A4, (int)counter.PrintBlack, (int)counter.PrintBiColor,
                        (int)counter.PrintFullColor, (int)counter.PrintTotal) : null;

                    if (counter.PrintTotalLarge + counter.PrintTotal > counter.Originals)
                    {
                        FixLargeAccounting(printNormal, printLarge);
                    }

                    FixDuplex(Math.Max(counter.DuplexTotal, counter.Originals - counter.Prints), printNormal, printLarge);

                    AddAccounting(copy, printNormal);
                    AddAccounting(copy, printLarge);

                    break;

                case JobType.Scan:
                    var pages = counter.ScanFaxScans;

                    // Every scan is booked as full colour, and each large scan removes two from
                    // the standard count. For example, 10 scans with 3 large give an A3 entry of 3
                    // and an A4 entry of 4.
                    if (counter.ScanFaxScansLarge > 0)
                    {
                        copy.Accountings.Add(new Accounting(PaperFormat.A3, 0, 0, (int)counter.ScanFaxScansLarge, (int)counter.ScanFaxScansLarge));

                        pages -= counter.ScanFaxScansLarge * 2;
                    }

                    if (pages > 0)
                    {
                        copy.Accountings.Add(new Accounting(PaperFormat.A4, 0, 0, (int)pages, (int)pages));
                    }
                    break;
            }

            #endregion Accounting

            return copy;
        }

        /// <summary>
        /// Skips null entries and those whose sheet count is zero or was pushed negative by the
        /// corrections.
        /// </summary>
        private static void AddAccounting(Copy copy, Accounting acc)
        {
            if (acc != null && acc.Sheets > 0)
            {
                copy.Accountings.Add(acc);
            }
        }

        /// <summary>
        /// Does nothing unless both formats exist, and the results may go negative.
        /// </summary>
        private static void FixLargeAccounting(Accounting small, Accounting large)
        {
            if (small != null && large != null)
            {
                small.BlackwhiteImpression -= large.BlackwhiteImpression * 2;
                small.ReducedColourImpression -= large.ReducedColourImpression * 2;
                small.StandardColourImpression -= large.StandardColourImpression * 2;
                small.Sheets -= large.Sheets * 2;
            }
        }

        /// <summary>
        /// Each duplex removes one sheet, taking at most half the standard sheets first and then at
        /// most half the large ones. For example, 10 standard and 4 large sheets with duplex 7:
        /// standard drops by 5 to 5 and large by 2 to 2, leaving nothing to warn about.
        /// </summary>
        private static void FixDuplex(long duplexTotal, Accounting small, Accounting large)
        {
            if (duplexTotal > 0)
            {
                var noDuplexes = (int)duplexTotal;

                if (small != null && small.Sheets > 0)
                {
                    var sub = Math.Min(small.Sheets / 2, noDuplexes);

                    small.Sheets -= sub;

                    noDuplexes -= sub;
                }

                if (large != null && noDuplexes > 0)
                {
                    var sub = Math.Min(large.Sheets / 2, noDuplexes);

                    large.Sheets -= sub;

                    noDuplexes -= sub;
                }

                if (noDuplexes > 0)
                {
                    Log.Warn("Duplex pages {0} cannot be accounted..", noDuplexes);
                }
            }
        }

        /// <summary>
        /// Any other notify type maps to Unknown.
        /// </summary>
        private static JobType ParseType(NotifyJobType notifyJobType)
        {
            switch (notifyJobType)
            {
                case NotifyJobType.Copy:
                    return JobType.Copy;
                case NotifyJobType.Print:
                    return JobType.Print;
                case NotifyJobType.ScanFax:
                    return JobType.Scan;
            }

            return JobType.Unknown;
        }
    }
}
