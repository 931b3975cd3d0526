/*
 * Carries one page of scan workflows and whether a next page can be requested.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class HomeScanViewModel
    {
        public IList<ScanFlow> Workflows { get; set; }

        public int Page { get; set; }

        public bool EnableNext { get; set; }
    }
}
