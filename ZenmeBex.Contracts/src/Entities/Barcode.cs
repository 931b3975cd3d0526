using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Barcode value found in a scanned document, together with the symbology it was read as.
    /// </summary>
    public class Barcode
    {
        public string Value { get; set; }

        /// <summary>
        /// We use a string conversion, because a simple enumeration would be translated to an integer.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public BarcodeType Type { get; set; }

        public Barcode() { }

        public Barcode(string value, BarcodeType type)
        {
            Value = value;
            Type = type;
        }

    }
}
