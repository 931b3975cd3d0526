/*
 * Monitoring model that keeps device condition rows in Devices and returns null from List.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class DeviceMonitoringViewModel : DeviceFilterModel
    {
        public IList<DeviceCondition> Devices { get; set; }

        public override IList<Device> List()
        {
            return null;
        }
    }
}
