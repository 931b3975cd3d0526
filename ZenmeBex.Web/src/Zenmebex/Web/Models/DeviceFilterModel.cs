/*
 * Shared base for device list pages. It holds the page and the Name, DeviceModel, Location, Ip and
 * Sn filter values, and each subclass supplies its device list.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public abstract class DeviceFilterModel
    {
        public abstract IList<Device> List();

        public int? Page { get; set; }

        public string Name { get; set; }

        public string DeviceModel { get; set; }

        public string Location { get; set; }

        public string Ip { get; set; }

        public string Sn { get; set; }
    }
}
