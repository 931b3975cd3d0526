/*
 * Full request for one task: language, output format, optional recognition model, barcode
 * extraction switch, and optional nested settings for barcodes, enhancement, separation, zones,
 * PDF, TIFF and text output, plus a callback URL.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class TaskSettings
    {
        public string OcrLanguage { set; get; }
        /// <summary>
        /// Non-nullable and attribute-free, so it defaults to SearchablePdf, value 0.
        /// </summary>
        public OutputFormat OutputFormat { set; get; }

        /// <summary>
        /// Null means no model chosen here, distinct from BarcodeSettings.Mode, which defaults to
        /// Best.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public OcrModel? OcrModel { set; get; }

        public bool ExtractBarcodes { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BarcodeSettings BarcodeSettings { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public InputEnhancement InputEnhancement { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SeparationSettings Separation { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ZoneSettings> ZoneSettings { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PdfSettings PdfSettings { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TiffSettings TiffSettings { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TextFormatSettings TextFormatSettings { get; set; }
        
        /// <summary>
        /// No attribute, so null follows the serializer's own setting.
        /// </summary>
        public string CallbackUrl { set; get; }
    }
}
