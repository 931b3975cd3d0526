/*
 * Options for re-encoding images inside a PDF; the constructor turns five switches on, leaving
 * EnableCharRepair false, and the nullable values start null.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class PdfReducerSettings
    {
        /// <summary>
        /// Newtonsoft runs this constructor before filling in fields, so a JSON object lacking,
        /// say, EnableJbig2 still yields true.
        /// </summary>
        public PdfReducerSettings()
        {
            RecompressImages = true;
            DownscaleImages = true;
            EnableJbig2 = true;
            EnableJpeg2000 = true;
            EnableParallelization = true;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool RecompressImages { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool DownscaleImages { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? DownscaleResolution { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableJbig2 { set; get; }

        /// <summary>
        /// Lacks the attribute its siblings carry, so null is handled by the serializer's own
        /// setting.
        /// </summary>
        public float? Jbig2PmsThreshold { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableJpeg2000 { set; get; }

        /// <summary>
        /// Refers to the ImageQuality enum, unlike the int? ImageQuality in StandardSettings.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ImageQuality? ImageQuality { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableCharRepair { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableParallelization { set; get; }
    }
}
