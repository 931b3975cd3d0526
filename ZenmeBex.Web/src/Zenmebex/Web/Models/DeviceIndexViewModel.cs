/*
 * Device list model whose List returns its own Devices, alongside tags and a vendor dropdown.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class DeviceIndexViewModel : DeviceFilterModel
    {
        public IList<Device> Devices { get; set; }

        public IList<Tag> Tags { get; set; }

        public List<SelectListItem> VendorList { get; set; }

        /// <summary>
        /// Leaves Devices null, so List returns null until Devices is assigned.
        /// </summary>
        public DeviceIndexViewModel()
        {
            
        }

        public DeviceIndexViewModel(IList<Device> devices)
        {
            Devices = devices;
        }

        public override IList<Device> List()
        {
            return Devices;
        }
    }
}
