/*
 * Runs the server's scheduler and device monitoring once an hour, on the hour. The constructor
 * arms a timer for the time left until the next full hour. Each tick resets the interval to one
 * hour, then calls StartScheduler and StartDeviceMonitoring in that order; Stop halts the timer.
 */
using System;
using System.Timers;
using NLog;
using ZenmeBex.Contracts;

namespace ZenmeBex.Service
{
    /// <summary>
    /// Application will schedule scheduled operation (Device monitoring etc..)
    /// </summary>
    class SchedulerExecutor
    {
        private readonly IServiceProvider _provider;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Timer _timer = new Timer();

        public SchedulerExecutor(IServiceProvider provider)
        {
            _provider = provider;
            _timer.Interval = MillisToHour();
            _log.Info("First interval {0}", _timer.Interval);
            _timer.Elapsed += RestCall;
            _timer.Start();
            _timer.Enabled = true;
        }

        /// <summary>
        /// Truncates now to the start of its hour and adds one hour; at 10:20:30 the target is
        /// 11:00:00 and 2,370,000 ms is returned.
        /// </summary>
        private double MillisToHour()
        {
            DateTime now = DateTime.Now;
            DateTime hour = new DateTime(now.Year, now.Month, now.Day,now.Hour , 0, 0);
            hour=hour.AddHours(1);


            return (hour - now).TotalMilliseconds;
        }

        private void RestCall(object sender, ElapsedEventArgs e)
        {
            _timer.Interval = TimeSpan.FromHours(1).TotalMilliseconds;
            _provider.StartScheduler();
            _log.Info("Running device monitoring at {0}", DateTime.Now);
            _provider.StartDeviceMonitoring();
            _log.Info("Checking of devices has been finished at {0}", DateTime.Now);
        }

        public void Stop()
        {
            _timer.Stop();
        }
    }
}
