/*
 * Options for barcode reading: the types to look for, a Regex pattern string and a recognition
 * Mode, which the constructor presets to Best.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class BarcodeSettings
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IList<BarcodeType> Types { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Regex { get; set; }

        /// <summary>
        /// Non-nullable, so always written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public OcrModel Mode { set; get; }

        public BarcodeSettings()
        {
            Mode = OcrModel.Best;
        }
    }
}
