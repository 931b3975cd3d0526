/*
 * Describes one redaction: RedactionType picks Text, Regex or Zone, alongside a target expression
 * and match options, a colour and opacity, a rectangle and a page selection.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZenmeBex.Ocr.Model
{
    public class PdfRedactionSettings
    {
        /// <summary>
        /// No attribute and non-nullable, so always written; defaults to Text.
        /// </summary>
        public RedactionType RedactionType { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Color { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TargetExpression { get; set; }

        /// <summary>
        /// Nullable so an unset option is omitted rather than sent as false.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WholeWords { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? CaseSensitive { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? Opacity { get; set; }

        /// <summary>
        /// Floats and the Pages enum cannot be null, so these are always written, as 0 or First
        /// when unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public float CoordX { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public float CoordY { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public float SizeX { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public float SizeY { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SettingsPages Pages { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IList<int> PageNumbers { get; set; }
    }
}
