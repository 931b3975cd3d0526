/*
 * Context for rules run when a job is released; it gives the job type and accounting entries, and
 * Pages sums impressions over those entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Dto;

namespace ZenmeBex.Rules
{
    public class ReleaseJobRuleContext : BaseRuleContext
    {
        #region Properties
        
        public JobType JobType { get; set; }
        public IList<Accounting> Accountings { get; set; }
        
        #endregion

        /// <summary>
        /// Returns zero when there are no accountings. Format "*" keeps every entry; any other
        /// value must be a PaperFormat member name, or Enum.Parse throws. Color bw, reduced or
        /// color picks one count, and any other value sums all three. For entries with 5 and 3
        /// black-and-white impressions, Pages("*", "bw") gives 8.
        /// </summary>
        public int Pages(string format, string color)
        {
            if (Accountings == null ||
                Accountings.Count == 0)
            {
                return 0;
            }

            int pages = 0;

            var filtered = format == "*" ?
                Accountings :
                Accountings.Where(e => e.Format == (PaperFormat)Enum.Parse(typeof(PaperFormat), format));

            switch (color)
            {
                case "bw":
                    pages = filtered.Sum(e => e.BlackwhiteImpression);
                    break;
                case "reduced":
                    pages = filtered.Sum(e => e.ReducedColourImpression);
                    break;
                case "color":
                    pages = filtered.Sum(e => e.StandardColourImpression);
                    break;
                default:
                    pages = filtered.Sum(e => e.BlackwhiteImpression + e.ReducedColourImpression + e.StandardColourImpression);
                    break;
            }

            return pages;
        }
    }
}
