/*
 * Gathers a device together with the price lists, SNMP configs, tags and license types offered
 * when editing it. SelectedTags holds the chosen tag ids.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Models
{
    public class DeviceEditViewModel
    {
        public Device Device { get; set; }

        public IList<PriceList> PriceLists { get; set; } 

        public IList<SnmpConfig> Snmps { get; set; } 

        public IList<Tag> Tags { get; set; }

        public long[] SelectedTags { get; set; }

        public List<MfpLicense> LicenseTypes { get; set; }
    }
}
