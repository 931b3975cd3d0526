/*
 * Records one logged event: its text, source, level and time, and optionally the device, user and
 * cluster node involved.
 */
using ZenmeBex.Contracts.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZenmeBex.Contracts.Entities
{
    public class EventLog : IBaseEntity
    {
        public long Id { get; set; }

        public string Value { get; set; }

        public EventSource Source { get; set; }

        public EventLevel Level { get; set; }

        public DateTime AccessTime { get; set; }

        public Device Device { get; set; }

        public User User { get; set; }

        public ClusterNode Node { get; set; }

        public EventLog()
        {
            // Stamps local time, not UTC, when the object is created.
            AccessTime = DateTime.Now;
        }
    }
}
