/*
 * Triggers the server's automatic report generation once a day at local noon. The constructor arms
 * a timer for the time left until the next noon. When it fires, the handler first switches the
 * interval to one day and then calls GenerateAutomaticReports on the provider synchronously,
 * logging before and after the call.
 */
using System;
using System.Timers;
using NLog;
using ZenmeBex.Contracts;

namespace ZenmeBex.Service
{
    public class AutomaticReportExecutor
    {
        private readonly IServiceProvider _provider;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Timer _timer = new Timer();

        /// <summary>
        /// Application will schedule generating of automatic reports 
        /// </summary>
        public AutomaticReportExecutor(IServiceProvider provider)
        {
            _provider = provider;
            _timer.Interval = MillisToNoon();
            _log.Info("First interval {0}", _timer.Interval);
            _timer.Elapsed += RestCall;
            _timer.Start();
            _timer.Enabled = true;
        }

        /// <summary>
        /// Example: at 13:00 today's noon has already passed, so the target moves to tomorrow's
        /// noon and 82,800,000 ms (23 hours) is returned; at 11:30 it returns 1,800,000.
        /// </summary>
        private double MillisToNoon()
        {
            DateTime now = DateTime.Now;
            DateTime noon = new DateTime(now.Year, now.Month, now.Day, 12, 0, 0);
            if (noon < now)
            {
                noon = noon.AddDays(1);
            }


            return (noon - now).TotalMilliseconds;
        }

        private void RestCall(object sender, ElapsedEventArgs e)
        {
            _timer.Interval = TimeSpan.FromDays(1).TotalMilliseconds;
            _log.Info("Running automatic reports at {0}", DateTime.Now);
            _provider.GenerateAutomaticReports();
            _log.Info("Generating of automatic reports has been finished at {0}", DateTime.Now);
        }
    }
}
