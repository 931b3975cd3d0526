/*
 * Holds the filter, paging and sorting state that list pages share, with a default window of seven
 * days ending today. Both period setters drop seconds and smaller parts, so values read back are
 * whole minutes.
 */
namespace ZenmeBex.Web.Models
{
    using System;

    /// <summary>
    /// Base Model that is sent to the view.
    /// </summary>
    public abstract class BaseListViewModel
    {
        private DateTime _periodEnd;
        private DateTime _periodStart;

        public BaseListViewModel()
        {
            // PeriodStart becomes midnight six days before today and PeriodEnd becomes 23:59
            // today, so the default window covers seven calendar days including today.
            var today = DateTime.Now.Date;
            PeriodStart = today.AddDays(-6);
            PeriodEnd = today.Add(new TimeSpan(23, 59, 0));
        }

        public int? Page { get; set; }

        public int? PageSize { get; set; }

        public string Title { get; set; }

        public string Owner { get; set; }

        public DateTime PeriodStart
        {
            get { return _periodStart; }
            // Rebuilding the value from its parts keeps year through minute and sets seconds to
            // zero, so 14:37:52 is stored as 14:37:00.
            set { _periodStart = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0); }
        }

        public DateTime PeriodEnd
        {
            get { return _periodEnd; }
            set { _periodEnd = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0); }
        }

        public long OwnerId { get; set; }

        public int States { get; set; }

        public string SortField { get; set; } = "Def";

        public string SortType { get; set; } = "desc";
    }
}
