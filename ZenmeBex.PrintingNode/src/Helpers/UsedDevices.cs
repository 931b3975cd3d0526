/*
 * Keeps an in-memory list of devices used for printing, matched by IP, and saves it as JSON in a
 * file beside the executable. Load replaces the list from that file. Update adds a new entry or
 * refreshes an existing one. AsDevices and Select read from the list. Store writes only the
 * entries whose last use falls within the DAYS window.
 */
using NLog;
using ZenmeBex.Contracts.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenmeBex.PrintingNode.Helpers
{
    public class UsedDevices
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Age limit in days, used both by Store and by AsDevices.
        /// </summary>
        private const int DAYS = 7;
        private List<UsedDevice> _usedDevices = new List<UsedDevice>();

        public void Store(string filename)
        {
            // Entries older than DAYS are left out of the file, but they stay in memory until the
            // next Load replaces the list.
            var forStore = _usedDevices.Where(e => e.LastUsage > DateTime.Now.AddDays(-DAYS)).ToList();

            _log.Info("Storing {0} devices used within last 24 hours.", forStore.Count);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename), JsonConvert.SerializeObject(forStore));
        }

        public void Load(string filename)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename);
            // When the file is absent, the current list is kept, which is empty unless Update has
            // already run.
            if (!File.Exists(file))
            {
                _log.Warn("File {0} doesn't exist.", filename);
            }
            else
            {
                _usedDevices = JsonConvert.DeserializeObject<List<UsedDevice>>(File.ReadAllText(file));
                _log.Info("Loaded {0} devices.", _usedDevices.Count);
            }
        }

        internal void Update(Device device)
        {
            // Matching is by IP alone, so a device with a known IP but a different name refreshes
            // the existing entry instead of adding one.
            var used = _usedDevices.FirstOrDefault(e => e.Device.Ip == device.Ip);
            if (used == null)
            {
                _log.Info("Adding device {0} to list of used devices...", device);
                _usedDevices.Add(new UsedDevice(device));
            }
            else
            {
                _log.Trace("Update device {0} as used for printing...", device);
                used.Use();
            }
        }

        internal IEnumerable<Device> AsDevices()
        {
            // Returns the most recently used devices first. ToList takes a snapshot, so later
            // Update calls do not change what the caller already holds.
            return _usedDevices.Where(e => e.LastUsage > DateTime.Now.AddDays(-DAYS)).OrderByDescending(e => e.LastUsage).Select(e => e.Device).ToList();
        }

        internal Device Select(string ip)
        {
            // Returns null when no entry has this IP. The DAYS age limit is not applied here.
            return _usedDevices.FirstOrDefault(e => e.Device.Ip == ip)?.Device;
        }
    }
}
