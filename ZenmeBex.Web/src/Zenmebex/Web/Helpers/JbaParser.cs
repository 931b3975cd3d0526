using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// Reads the job based accounting (JBA) log of a Xerox device (JbaHelper.LoadAccounting) into
    /// copies with their accountings, as AccountingChecker accounts them.
    /// </summary>
    /// <remarks>
    /// The log is comma separated text: the first line names the columns, each further line is one
    /// paper size of a job (values may be quoted with "). Lines of the same job id make one copy with
    /// one accounting per paper size. The user id "OD:{id}" names a ZenmeBex user (Owner), any
    /// other user id is kept as JobOwner; the account id "ODP:{id}" names a project.
    /// </remarks>
    public class JbaParser
    {
        private const string JobId = "Job ID";
        private const string JobKind = "Job Type";
        private const string JobName = "Job Name";
        private const string UserId = "User ID";
        private const string AccountId = "Account ID";
        private const string Completed = "Completion Date/Time";
        private const string PaperSize = "Paper Size";
        private const string Sheets = "Sheets";
        private const string BwImpressions = "B/W Impressions";
        private const string ColorImpressions = "Color Impressions";

        private static readonly string[] Columns = { JobId, JobKind, JobName, UserId, AccountId, Completed, PaperSize, Sheets, BwImpressions, ColorImpressions };

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly string _raw;

        public JbaParser(string raw)
        {
            _raw = raw ?? string.Empty;
            Result = new List<Copy>();
        }

        public ICollection<Copy> Result { get; private set; }

        /// <summary>
        /// False when the log has a header without the columns above or a line that can't be read;
        /// Result then holds the jobs read before that line. An empty log is read as no jobs.
        /// </summary>
        public bool Parse()
        {
            var lines = _raw.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
            {
                return true;
            }

            var header = Split(lines[0]);
            var missing = Columns.Where(e => !header.Contains(e)).ToList();
            if (missing.Count > 0)
            {
                _log.Warn("JBA log misses the columns {0}.", string.Join(", ", missing));
                return false;
            }

            var jobs = new Dictionary<string, Copy>();
            foreach (var line in lines.Skip(1))
            {
                var values = Split(line);
                if (values.Count != header.Count)
                {
                    _log.Warn("JBA log line has {0} values instead of {1}: {2}", values.Count, header.Count, line);
                    return false;
                }

                var row = header.Zip(values, (name, value) => new { name, value }).ToDictionary(e => e.name, e => e.value);
                DateTime finished;
                int sheets, bw, color;
                if (!DateTime.TryParse(row[Completed], CultureInfo.InvariantCulture, DateTimeStyles.None, out finished)
                    || !int.TryParse(row[Sheets], out sheets) || !int.TryParse(row[BwImpressions], out bw) || !int.TryParse(row[ColorImpressions], out color))
                {
                    _log.Warn("JBA log line can't be read: {0}", line);
                    return false;
                }

                Copy copy;
                if (!jobs.TryGetValue(row[JobId], out copy))
                {
                    copy = CreateCopy(row[JobId], row[JobKind], row[JobName], row[UserId], row[AccountId], finished);
                    jobs.Add(row[JobId], copy);
                    Result.Add(copy);
                }

                copy.Accountings.Add(new Accounting(PaperFormatHelper.ParseJba(row[PaperSize]), bw, 0, color, sheets));
            }

            return true;
        }

        private static Copy CreateCopy(string jobId, string kind, string title, string userId, string accountId, DateTime finished)
        {
            JobType type;
            var copy = new Copy
            {
                Name = jobId,
                Title = title,
                Type = Enum.TryParse(kind, true, out type) ? type : JobType.Unknown,
                Finished = finished,
                JobOwner = userId
            };

            long id;
            if (userId.StartsWith("OD:") && long.TryParse(userId.Substring(3), out id))
            {
                copy.Owner = id;
            }
            if (accountId.StartsWith("ODP:") && long.TryParse(accountId.Substring(4), out id) && id > 0)
            {
                copy.Project = new Project { Id = id };
            }
            return copy;
        }

        private static List<string> Split(string line)
        {
            var values = new List<string>();
            var value = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                {
                    value.Append(c);
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    values.Add(value.ToString().Trim());
                    value.Clear();
                }
                else
                {
                    value.Append(c);
                }
            }
            values.Add(value.ToString().Trim());
            return values;
        }
    }
}
