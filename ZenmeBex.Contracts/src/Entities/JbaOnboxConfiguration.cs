/*
 * Links a device to a group, with a nullable time of the last sync.
 */
using System;

namespace ZenmeBex.Contracts.Entities {
    public class JbaOnboxConfiguration : IBaseEntity {
        public long Id { get; set; }
        public virtual  Device   Device   { get; set; }
        public virtual  Group    Group    { get; set; }
        public          DateTime? LastSync { get; set; }
    }
}
