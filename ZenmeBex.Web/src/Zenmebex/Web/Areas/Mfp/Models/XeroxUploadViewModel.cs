using System.IO;
using System.Web;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class XeroxUploadViewModel
    {
        /// <summary>
        /// operation type, delete a file, or send a file, can be optional
        /// </summary>
        public OperationType TheOperation { get; set; }

        /// <summary>
        /// The destination file name, can be optional
        /// </summary>
        public string DestName { get; set; }

        /// <summary>
        /// The destination folder, can be optional, default will be the base dir of the scan flow
        /// </summary>
        public string DestDir { get; set; }

        /// <summary>
        /// delete full dir and file path
        /// </summary>
        public string DelDir { get; set; }

        public HttpPostedFileBase SendFile { get; set; }

        public string BaseDir { get; set; }

        public string ToFileName()
        {
            if (!string.IsNullOrEmpty(DestDir))
            {
                if (DestDir.StartsWith("\\") || DestDir.StartsWith("/"))
                    DestDir = DestDir.Substring(1); // just to prevent Path.Combine() taking this as rooting
            }

            if (!string.IsNullOrEmpty(DestName))
            {
                if (DestName.StartsWith("\\") || DestName.StartsWith("/"))
                    DestName = DestName.Substring(1); // just to prevent Path.Combine() taking this as rooting
            }

            var path = string.IsNullOrEmpty(DestDir) ? BaseDir : Path.Combine(BaseDir, DestDir);
            if (!string.IsNullOrEmpty(DestName)) return Path.Combine(path, DestName);

            return path;
        }

    }
}
