/*
 * Plain data entity for a report: a name, a filter, a destination, subject, body and language, a
 * nullable time of last generation and an integer Start, with no logic.
 */
using System;

namespace ZenmeBex.Contracts.Entities {
    public class AutomaticReport : IBaseEntity {
        public long Id { get; set; }

        public string     Name       { get; set; }

        public DateTime? LastGenerate  { get; set; }
        public AccFilter Filter         { get; set; }
        public string    Destination    { get; set; }
        public string    Subject        { get; set; }
        public string    Body           { get; set; }
        public string    Language       { get; set; }
        public int       Start          { get; set; }
    }
}
