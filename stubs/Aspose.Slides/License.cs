// Stand-in for Aspose.Slides: the licence class.
using System.IO;

namespace Aspose.Slides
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
    }
}
