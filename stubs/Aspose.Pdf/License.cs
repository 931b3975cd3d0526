// Stand-in for Aspose.Pdf: the licence class.
using System.IO;

namespace Aspose.Pdf
{
    public class License
    {
        /// <summary>
        /// The stand-in takes no licence: the stream is left unread, nothing becomes licensed, and no
        /// conversion depends on a licence.
        /// </summary>
        public void SetLicense(Stream stream)
        {
        }

        /// <summary>
        /// As above: the file is left unread and nothing becomes licensed.
        /// </summary>
        public void SetLicense(string licenseName)
        {
        }
    }
}
