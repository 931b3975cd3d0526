// Stand-in for Aspose.BarCode: the licence class.
using System.IO;

namespace Aspose.BarCode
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
