using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public enum SeparationType
    {
        None,
        Barcode,
        PageCount,
        BlankPage,

        // Names the scan back end (001) uses.
        SingleDocument = None,
        Number_of_Pages = PageCount,
        BatchSeparation = 4,

        // Separation at pages where a separation-sheet zone reads a value.
        Zone = 5
    }

    public enum SeparatorPlacement
    {
        Deleted,
        StartDocument,
        EndDocument
    }

    /// <summary>
    /// Zero PageCount, false DeletePage and null Placement are omitted from the JSON.
    /// </summary>
    public class SeparationSettings
    {
        public SeparationType Type { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int PageCount { set; get; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool DeletePage { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SeparatorPlacement? Placement { set; get; }

        /// <summary>
        /// DeletePage overrides any Placement. With neither set, the separator page starts a new
        /// document.
        /// </summary>
        public SeparatorPlacement GetPlacement()
        {
            if (DeletePage)
            {
                return SeparatorPlacement.Deleted;
            }

            return Placement ?? SeparatorPlacement.StartDocument;
        }
    }
}
