/*
 * Gathers all PDF output options: password, format, signature, watermark, redaction list, metadata
 * pairs and compression; each is optional and omitted from JSON when null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class PdfSettings
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Password { get; set; }

        /// <summary>
        /// Nullable, so no format can be told apart from PDF_A_1A, whose value is 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PdfFormat? Format { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PdfSignatureSettings SignatureSettings { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PdfWatermarkSettings WatermarkSettings { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IList<PdfRedactionSettings> RedactionSettings { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, string> Metadata { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PdfCompressionSettings CompressionSettings { set; get; }
    }
}
