/*
 * Describes a text or image watermark with font, size, colour, opacity, rotation, alignment,
 * background flag and page choice; nullable fields are omitted from JSON when unset.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class PdfWatermarkSettings
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string WatermarkText { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string WatermarkImage { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TextFont { set; get; }

        /// <summary>
        /// TextSize, Opacity, Rotation and Background are nullable so an absent value differs from
        /// 0 or false.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public float? TextSize { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TextColor { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? Opacity { set; get; }

        /// <summary>
        /// These enums cannot be null, so they are always written, as Top, Left and First when
        /// never set.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public VAlignment VerticalAlignment { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HAlignment HorizontalAlignment { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? Rotation { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Background { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SettingsPages Pages { get; set; }
    }
}
