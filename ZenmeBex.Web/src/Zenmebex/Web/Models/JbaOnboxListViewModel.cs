/*
 * Paged list of configuration entries, with DeviceName, DeviceIp and GroupName filter values.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class JbaOnboxListViewModel
    {
        public IList<JbaOnboxConfiguration> List { get; set; }

        public int? Page { get; set; }

        public string DeviceName { get; set; }

        public string DeviceIp { get; set; }

        public string GroupName { get; set; }
    }
}
