/*
 * Nullable image encoding and quality choices, each omitted from JSON when unset.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// No member has value 0, so default(ImageEncoding) names none; the nullable properties use
    /// null for unset instead.
    /// </summary>
    public enum ImageEncoding
    {
        Jpeg = 1,
        Jpeg2000 = 3,
        Flate = 2,
        JBIG2 = 4,
        CCITT4 = 5
    }

    public class StandardSettings
    {
        /// <summary>
        /// A plain int, unlike the ImageQuality enum in PdfReducerSettings.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? ImageQuality { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ImageEncoding? ImageEncoding { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ImageEncoding? ImageEncodingBitonal { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ImageEncoding? ImageEncodingColor { get; set; }
    }
}
