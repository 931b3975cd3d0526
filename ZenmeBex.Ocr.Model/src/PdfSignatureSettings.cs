/*
 * Holds what is needed to sign a PDF: certificate and its password, an optional timestamp server
 * with credentials, a signature image with placement, descriptive Reason, Contact, Location and
 * Name texts, and Visible.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class PdfSignatureSettings
    {
        /// <summary>
        /// Carries no attribute, so a null certificate is written per the serializer's own null
        /// setting.
        /// </summary>
        public string Certificate { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificatePassword { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TimestampServer { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TimestampServerUsername { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TimestampServerPassword { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SignatureImage { set; get; }

        /// <summary>
        /// Enums cannot be null, so both alignments are always written, defaulting to Top and Left.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public VAlignment VerticalAlignment { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HAlignment HorizontalAlignment { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Contact { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Location { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name { set; get; }

        /// <summary>
        /// Also attribute-free and defaults to false.
        /// </summary>
        public bool Visible { set; get; }
    }
}
