/*
 * TIFF output options: a compression scheme, None by default, and an optional JPEG quality.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public enum TiffCompression
    {
        None,
        Auto,
        RLE,
        CCITT3,
        CCITT4,
        LZW,
        OJPEG,
        JPEG,
        AdobeDeflate,
        NEXT,
        CCITTRLEW,
        PackBits,
        ThunderScan,
        Deflate
    }

    public class TiffSettings
    {
        public TiffCompression Compression { set; get; }

        /// <summary>
        /// Omitted when null; no range is checked here.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? JpegQuality { set; get; }
    }
}
