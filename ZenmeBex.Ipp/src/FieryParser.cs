/*
 * Parses a Fiery job log in JSON into print copies, each carrying a single accounting. Parse fills
 * Result and returns true on success. It returns false when the items list is missing or when any
 * item fails to convert.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// Turns a Fiery job log ({"data":{"items":[...]}}) into copies: Id is the log entry, Name the
    /// job id, JobOwner the user name, with one accounting of the printed pages.
    /// </summary>
    public class FieryParser
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly string _raw;

        public FieryParser(string raw)
        {
            _raw = raw;
            Result = new List<Copy>();
        }

        public ICollection<Copy> Result { get; private set; }

        public bool Parse()
        {
            try
            {
                // If data is missing, the null-conditional step yields null here instead of
                // throwing.
                var items = JObject.Parse(_raw)["data"]?["items"];
                if (items == null)
                {
                    return false;
                }
                foreach (var item in items)
                {
                    // A missing or null page count is taken as 0, while a non-numeric value throws
                    // and ends the parse.
                    var bw = (int?)item["bw pages"] ?? 0;
                    var color = (int?)item["color pages"] ?? 0;
                    PaperFormat format;
                    // Sizes are matched to PaperFormat names without regard to case; a null or
                    // unrecognised size falls back to Unknown.
                    if (!Enum.TryParse((string)item["media size"], true, out format))
                    {
                        format = PaperFormat.Unknown;
                    }
                    var copy = new Copy
                    {
                        Id = (long)item["id"],
                        Name = (string)item["job id"],
                        Title = (string)item["title"],
                        JobOwner = (string)item["username"],
                        Finished = (DateTime)item["date"],
                        Type = JobType.Print
                    };
                    // The arguments are format, black-and-white pages, a third count that is
                    // always 0, colour pages, then sheets, which default to 0.
                    copy.Accountings.Add(new Accounting(format, bw, 0, color, (int?)item["sheets"] ?? 0));
                    Result.Add(copy);
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including a missing id or date, ends up here, and copies added
                // before the failing item remain in Result.
                _log.Error(e, "Cannot parse Fiery job log.");
                return false;
            }
        }
    }
}
