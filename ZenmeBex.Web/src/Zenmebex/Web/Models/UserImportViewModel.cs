/*
 * Pairs a sync result with the AdConfig list for the user import view, and both are set in the
 * constructor.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Web.Models
{
    public class UserImportViewModel
    {
        public SyncResult SyncResult { get; set; }
        public IList<AdConfig> AdConfig { get; set; }

        public UserImportViewModel(SyncResult result, IList<AdConfig> ads)
        {
            SyncResult = result;
            AdConfig = ads;
        }
    }
}
