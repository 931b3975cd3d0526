/*
 * Holds the settings that every external list shares: a path, a timestamp and a cache string.
 */
using System;

namespace ZenmeBex.Contracts.ExternalList
{
    public class ExternalListConfiguration
    {
        public string Path { get; set; }
        public DateTime Timestamp { get; set; }
        public string Cache { get; set; }
    }
}
