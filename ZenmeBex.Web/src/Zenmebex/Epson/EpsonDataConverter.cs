/*
 * Converts a device job log into a Copy record. Job type and state are mapped to the contract
 * enums, and title and owner come from the print info or are built from the job itself. Page
 * counts are grouped by paper format into Accounting entries: sheet entries create the accountings
 * first, then each surface adds colour or black-and-white impressions to one of them. The result
 * is null when no accounting could be built.
 */
using System;
using System.Linq;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ContractJobType = ZenmeBex.Contracts.Enums.JobType;

namespace ZenmeBex.Epson {
    /// <summary>
    /// Turns device job logs into ZenmeBex Copy records that hold per paper size page accounting.
    /// </summary>
    public static class EpsonDataConverter {
        /// <summary>
        /// Callers must be ready for a null result, which comes back when neither the sheets nor
        /// last_page_size produced an accounting.
        /// </summary>
        public static Copy ToCopy(this JobLog jobLog) {
            var copy = new Copy();
            copy.Type = ToZenmeBexJobType(jobLog.job_type);

            if (jobLog.print_info != null) {
                copy.Name = jobLog.print_info.document_username;
                copy.Title = jobLog.print_info.document_name;
            } else {
                // Without print info, Name stays unset and the title is built from the mapped type
                // and the job id. For example, a network print job with id 42 gets "Print job 42".
                copy.Title = string.Format("{0} job {1}", copy.Type, jobLog.job_id);
            }
            // The SSO user id takes precedence. user_id is used only when sso_user_id is null, so
            // an empty SSO id still wins.
            copy.JobOwner = jobLog.sso_user_id ?? jobLog.user_id;
            copy.Finished = jobLog.start_time;
            copy.State = ToZenmeBexState(jobLog.state);

            if (jobLog.sheets.Length > 0) {
                // Each sheet entry adds its own Accounting, with 0 as the second argument and the
                // sheet count as the third. Two entries of the same size therefore give two
                // accountings.
                foreach (var sheet in jobLog.sheets) {
                    copy.Accountings.Add(new Accounting(sheet.paper_size.ToPaperFormat(), 0, sheet.num_sheets));
                }
            } else if (!string.IsNullOrEmpty(jobLog.last_page_size)) {
                // This is the fallback when there are no sheet entries: one accounting for the
                // last page's size carries the job's total num_sheets.
                copy.Accountings.Add(new Accounting(jobLog.last_page_size.ToPaperFormat(), 0, jobLog.num_sheets));
            }
            if (copy.Accountings.Count > 0) {
                foreach (var surface in jobLog.surfaces) {
                    // A surface goes to the first accounting with the same mapped format. If none
                    // matches, including Unknown, it goes to the very first one. With A4 and A3
                    // accountings, an A5 surface is added to A4.
                    var acc = copy.Accountings.FirstOrDefault(e => e.Format == surface.paper_size.ToPaperFormat()) ?? copy.Accountings.First();
            
                    // A colour surface with num_surfaces 6 adds 6 to StandardColourImpression. Any
                    // non-colour surface adds to BlackwhiteImpression instead.
                    if (surface.color) {
                        acc.StandardColourImpression += surface.num_surfaces;
                    } else {
                        acc.BlackwhiteImpression += surface.num_surfaces;
                    }
                }
            } else {
                copy = null;
            }

            return copy;
        }

        /// <summary>
        /// processing and approved both count as Printing. Any state not listed here becomes Error.
        /// </summary>
        private static CopyState ToZenmeBexState(this State state) {
            switch (state) {
            case State.done:
                return CopyState.Printed;
            case State.processing:
            case State.approved:
                return CopyState.Printing;
            case State.aborted:
                return CopyState.Canceled;
            default:
                return CopyState.Error;
            }
        }

        /// <summary>
        /// All four print sources collapse into Print. Any other job type becomes Unknown.
        /// </summary>
        private static ContractJobType ToZenmeBexJobType(this JobType jobType) {
            switch (jobType) {
            case JobType.copy:
                return ContractJobType.Copy;
            case JobType.network_print:
            case JobType.mem_print:
            case JobType.usb_print:
            case JobType.box_print:
                return ContractJobType.Print;
            case JobType.scan:
                return ContractJobType.Scan;
            default:
                return ContractJobType.Unknown;
            }
        }

        /// <summary>
        /// This is an exact, case-sensitive match. The combined ISO/NA names map to the ISO format,
        /// so letter paper counts as A4. Any other string, including null, gives Unknown.
        /// </summary>
        private static PaperFormat ToPaperFormat(this string sheet) {
            switch (sheet) {
            case "iso_a3_297x420mm/na_ledger_11x17in":
                return PaperFormat.A3;
            case "jis_b4_257x364mm/na_legal_8.5x14in":
                return PaperFormat.B4;
            case "iso_a4_210x297mm/na_letter_8.5x11in":
                return PaperFormat.A4;
            case "iso_a5_148x210mm":
                return PaperFormat.A5;
            case "iso_a6_105x148mm":
                return PaperFormat.A6;
            default:
                return PaperFormat.Unknown;
            }
        }
    }
}
