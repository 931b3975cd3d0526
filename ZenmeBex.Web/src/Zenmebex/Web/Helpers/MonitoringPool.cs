/*
 * Runs device status checks as background tasks, at most ten at a time, and mails the notification
 * settings whose conditions a check newly meets. Add blocks until a slot is free and then starts a
 * task, and Wait joins every task started so far. Each task probes the device, updates the shared
 * DeviceCondition, compares the previous stored status with the new one, mails the matching
 * settings and raises OnMonitoringFinished before giving its slot back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.DeviceMonitor;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Dto;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Enums;
using System.Diagnostics;

namespace ZenmeBex.Web.Helpers
{
    public class MonitoringPool
    {
        /// <summary>
        /// Counts free slots: it starts at 10, a slot is taken in Add, and it is returned only in
        /// CheckCondition's finally block.
        /// </summary>
        private readonly SemaphoreSlim _mutex;
        private readonly Config _config;

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds every task started by Add so that Wait can join them; nothing here clears it, so
        /// Wait also covers tasks from earlier rounds.
        /// </summary>
        private readonly IList<Task> _tasks = new List<Task>();
        public delegate void MonitoringResult(DeviceCondition condition);

        /// <summary>
        /// Raised on the worker task's thread after each check that gets past the probe, with the
        /// updated condition.
        /// </summary>
        public event MonitoringResult OnMonitoringFinished;

        public MonitoringPool(Config config)
        {
            _config = config;
            _mutex = new SemaphoreSlim(10);
        }

        public void Add(DeviceCondition deviceCondition, IEnumerable<DeviceMonitorNotification> notifications)
        {
            var sw = new Stopwatch();
            sw.Start();
            // Blocks the caller while ten checks are running; the slot taken here is released by
            // the task, not by this method.
            _mutex.Wait();
            sw.Stop();
            var elapsed = sw.Elapsed;
            // CurrentCount is read after a slot is taken, so it shows the slots still free; only
            // the minutes and seconds of the wait are logged.
            _log.Trace("Device monitoring! Waiting in pool: {0:00}:{1:00}!, available: {2}", elapsed.Minutes, elapsed.Seconds, _mutex.CurrentCount);
            var task = Task.Factory.StartNew(() => CheckCondition(deviceCondition, notifications, _mutex));
            _tasks.Add(task);
        }

        public void Wait()
        {
            // If a check threw, WaitAll rethrows it inside an AggregateException after all tasks
            // have ended.
            Task.WaitAll(this._tasks.ToArray());
            _log.Debug("All monitoring tasks ({0}) had finished.", _tasks.Count);
        }

        private void CheckCondition(DeviceCondition deviceCondition, IEnumerable<DeviceMonitorNotification> notifications, SemaphoreSlim mutex)
        {
            // Saved before the probe overwrites them, because they are the baseline that
            // CheckAndNotify compares against.
            var originalCondition = deviceCondition.Condition;
            var originalState = deviceCondition.State;
            try
            {
            try
            {
                var status = SnmpWorkerFactory.Create(deviceCondition.Device).DeviceStatus();
                deviceCondition.State = status.ToDeviceState();
                deviceCondition.SnmpStatus = status;
                deviceCondition.Condition = JsonConvert.SerializeObject(status);
            }
            catch (TimeoutException)
            {
                // On a timeout only State changes, so Condition and SnmpStatus keep whatever they
                // held before; any other exception escapes the task.
                deviceCondition.State = DeviceState.Timeout;
            }
            
            deviceCondition.LastCheck = DateTime.Now;
            //Check limits
            var notificationSettings = notifications.Where(e => e.Location == deviceCondition.Device.Location || e.Location == null).ToList();
            // Settings with no Location apply to every device. Nothing is compared on a device's
            // first check, when there is no earlier condition string.
            if (notificationSettings.Count > 0 && !string.IsNullOrEmpty(originalCondition)){
                this.CheckAndNotify(notificationSettings, originalCondition, originalState, deviceCondition);
            }
            // Throws if no handler is subscribed; the finally below still releases the slot.
            OnMonitoringFinished(deviceCondition);
            }
            finally
            {
            mutex.Release();
            _log.Trace("Release monitoring pool... {0}", mutex.CurrentCount);
            }
        }
        /// <summary>
        /// Matching settings are gathered into a set, so a setting hit by several differences, or
        /// by both a difference and a state change, gets only one mail.
        /// </summary>
        private void CheckAndNotify(List<DeviceMonitorNotification> notifications, string originalCondition, DeviceState originalState, DeviceCondition current)
        {
            var original = (MfpStatus)JsonConvert.DeserializeObject<MfpStatus>(originalCondition);

            HashSet<DeviceMonitorNotification> matched = new HashSet<DeviceMonitorNotification>();
            IList<Difference> diffs = null;
            // A timed-out check compares no levels; every setting with the Timeout bit in its
            // State mask matches, and diffs stays null.
            if (current.State == DeviceState.Timeout)
            {
                foreach (var notification in notifications.Where(e => ((e.State & (int)DeviceState.Timeout) != 0)))
                {
                    matched.Add(notification);
                }
            }
            else
            {
                diffs = this.Diff(original, current.SnmpStatus);
                foreach (var diff in diffs)
                {
                    foreach (var notification in notifications.Where(diff.ToPredicate()))
                    {
                        matched.Add(notification);
                    }
                }

                // State works as a bit mask: a setting matches when it includes the bit of the new
                // state, whatever the old state was.
                if (originalState != current.State)
                {
                    foreach (var notification in notifications.Where(e => (e.State & (int)current.State) != 0))
                    {
                        matched.Add(notification);
                    }
                }
            }
            foreach (var m in matched)
            {
                this.Notify(m, current, diffs);
            }
            
        }

        private void Notify(DeviceMonitorNotification notification, DeviceCondition current, IEnumerable<Difference> diffs)
        {
            // The subject template is filled from device fields; the body also gets the
            // placeholder values below and the current time.
            var notifyHelper = new NotifyHelper(_config.Mail);
            var subject = new DynamicString(notification.Subject).Inject(current.Device);
            var injects = new Dictionary<string, string>
            {
                {"violations", this.PrepareDifferences(diffs) },
                {"device_state", current.State.ToString()},
                {"device_detail", current.SnmpStatus != null ? current.SnmpStatus.ToString() : string.Empty }
            };
            if (current.SnmpStatus != null)
            {
                injects.Add("alerts", PrepareAlerts(current.SnmpStatus.Alerts));
            }
            var body = new DynamicString(notification.Body, injects).Inject(current.Device).InjectDateTime(DateTime.Now);
            notifyHelper.Notify(notification.Recipients, subject.ToString(), body.ToString());
        }

        private string PrepareDifferences(IEnumerable<Difference> diffs)
        {
            // Stays empty on the timeout path, where no differences are computed.
            var violations = string.Empty;
            if(diffs != null)
            {
                var builder = new StringBuilder();
                foreach (var diff in diffs)
                {
                    builder.AppendLine(diff.ToString());
                }
                violations = builder.ToString();
            }
            return violations;
        }

        private static string PrepareAlerts(IEnumerable<Alert> alerts)
        {
            var builder = new StringBuilder();
            foreach (var alert in alerts)
            {
                builder.AppendLine(alert.ToString());
            }
            return builder.ToString();
        }
        /// <summary>
        /// Pairs supplies and trays by name. An item present on only one side is ignored, and only
        /// a changed Available level is recorded.
        /// </summary>
        private IList<Difference> Diff(MfpStatus original, MfpStatus current)
        {
            IList<Difference> diff = new List<Difference>();
            foreach (var supply in original.Supplies)
            {
                var other = current.Supplies.FirstOrDefault(e => e.Name == supply.Name);
                if (other != null)
                {
                    if (supply.Available != other.Available)
                    {
                        diff.Add(new Difference()
                        {
                            Original = supply.Available,
                            Current = other.Available,
                            Type = supply.ToFilter(),
                            Name = supply.Name
                        });
                    }
                }
            }

            foreach (var tray in original.Trays)
            {
                var other = current.Trays.FirstOrDefault(e => e.Name == tray.Name);
                if (other != null)
                {
                    if (tray.Available != other.Available)
                    {
                        // Tray names carry the media name, for example "Tray 1 (A4)" when
                        // MediaName returns A4.
                        diff.Add(new Difference()
                        {
                            Original = tray.Available,
                            Current = other.Available,
                            Type = tray.ToFilter(),
                            Name = string.Format("{0} ({1})", tray.Name, tray.MediaName())
                        });
                    }
                }
            }
            return diff;
        }
    }

    internal class Difference
    {

        public string Type { get; set; }

        public string Name { get; set; }

        public int Original { get; set; }

        public int Current { get; set; }

        /// <summary>
        /// A setting matches when the level crosses its threshold downward. With a Paper threshold
        /// of 20, a change from 25 to 20 matches, but a change from 20 to 10 does not, because the
        /// old level was already at or below it. An unknown Type never matches.
        /// </summary>
        public Func<DeviceMonitorNotification, bool> ToPredicate()
        {
            switch (Type)
            {
                case "Paper": return (e) => Original > e.Paper && Current <= e.Paper;
                case "OtherInput": return (e) => Original > e.OtherInput && Current <= e.OtherInput;
                case "Cartridge": return (e) => Original > e.Cartridge && Current <= e.Cartridge;
                case "Toner": return (e) => Original > e.Toner && Current <= e.Toner;
                case "OtherSupply": return (e) => Original > e.OtherSupply && Current <= e.OtherSupply;
                default: return (e) => false;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1}): {2}% -> {3}%", this.Type, this.Name, this.Original, this.Current);
        }
    }
}
