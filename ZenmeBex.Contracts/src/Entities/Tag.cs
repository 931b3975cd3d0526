/*
 * A named, coloured label linked to the devices carrying it through a virtual collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZenmeBex.Contracts.Entities
{
    public class Tag : IBaseEntity
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public virtual IList<Device> Devices { get; set; }
    }
}
