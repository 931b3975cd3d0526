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
        Deflate,

        // Names the OCR core's TiffExporter (017) uses.
        Rle = RLE,
        GroupII = CCITT3,
        GroupIV = CCITT4,
        OJpeg = OJPEG,
        Jpeg90 = JPEG,
        NeXT = NEXT,
        CcittRlew = CCITTRLEW,
        Thunderscan = ThunderScan
    }

    /// <summary>
    /// Compression is always written. It defaults to None, the zero member.
    /// </summary>
    public class TiffSettings
    {
        public TiffCompression Compression { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? JpegQuality { set; get; }
    }
}
