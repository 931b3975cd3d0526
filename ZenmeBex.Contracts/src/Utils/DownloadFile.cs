/*
 * Describes a file to hand out: its full path, MIME type and file name.
 */
namespace ZenmeBex.Contracts.Utils
{
    public class DownloadFile
    {
        public string Path { get; set; }
        public string MimeType { get; set; }
        public string Name { get; set; }
    }
}
