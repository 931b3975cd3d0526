// Stand-in for Aspose.Imaging: the licence class.
using System.IO;

namespace Aspose.Imaging
{
    public class License
    {
        /// <summary>
        /// The stand-in takes no licence: the stream is left unread and nothing becomes licensed.
        /// </summary>
        public void SetLicense(Stream stream)
        {
        }
    }
}
