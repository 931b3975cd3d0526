/*
 * Defines one zone: an Id, a Text, Barcode or Smart type, an optional regex, page selection, a
 * rectangle, a smart string with alignment, and barcode options.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public enum ZoneType
    {
        Text,
        Barcode,
        Smart
    }

    public class ZoneSettings
    {
        /// <summary>
        /// Id and Type carry no attribute; Type defaults to Text.
        /// </summary>
        public string Id { get; set; }
        public ZoneType Type { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Regex { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SettingsPages Pages { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<int> PageNumbers { get; set; }

        /// <summary>
        /// The attribute has no effect on floats or enums, so coordinates, Pages and both smart
        /// alignments are always written, as 0, First, Left and Top when unset.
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
        public string SmartString { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HAlignment SmartHAlignment { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public VAlignment SmartVAlignment { get; set; }

        /// <summary>
        /// A BarcodeSettings built by its constructor, including on deserialization, starts with
        /// Mode Best.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BarcodeSettings BarcodeSettings { get; set; }
    }
}
