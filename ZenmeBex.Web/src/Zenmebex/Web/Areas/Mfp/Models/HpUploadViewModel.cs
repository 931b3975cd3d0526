/*
 * Carries the posted fields and files of a scan upload: base directory, scan file count, job and
 * server context ids, and transmitting state.
 */
using System.Web;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class HpUploadViewModel
    {
        public string BaseDir { get; set; }

        public int ScanFileCount { get; set; }

        public string ScanJobId { get; set; }

        public string ServerContextId { get; set; }

        public string TransmittingState { get; set; }

        public HttpPostedFileBase[] Files { get; set; } 
    }
}
