/*
 * Groups PDF size-reduction switches with nested StandardSettings, PdfReducerSettings and
 * MrcSettings objects, the first two left out of JSON when null.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class PdfCompressionSettings
    {
        /// <summary>
        /// Null handling never applies to bool properties, so each switch here is always written,
        /// as false when unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool UsePdfReducer { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableColorDetection { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableMrc { set; get; }

        /// <summary>
        /// No attribute here, so a null value follows the serializer's own null handling rather
        /// than being dropped.
        /// </summary>
        public MrcSettings MrcSettings { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool PackDocument { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool OptimizeFonts { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool FastWebView { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StandardSettings StandardSettings { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PdfReducerSettings PdfReducerSettings { get; set; }
    }
}
