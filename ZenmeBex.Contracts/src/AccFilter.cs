/*
 * Selection criteria: a From–To time range plus user, department, device and project ids and a
 * location.
 */
using System;

namespace ZenmeBex.Contracts
{
    public class AccFilter
    {
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public long UserId { get; set; }
        public long DepartmentId { get; set; }
        public long DeviceId { get; set; }
        public string Location { get; set; }
        public long ProjectId { get; set; }
    }
}
