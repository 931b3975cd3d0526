/*
 * Settings for document separation: a SeparationType, a page count, and where separator pages end
 * up, resolved by GetPlacement.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public enum SeparationType
    {
        None,
        Barcode,
        PageCount,
        BlankPage,

        // The batch separation of the scan back end (001).
        BatchSeparation = 4
    }

    public enum SeparatorPlacement
    {
        Deleted,
        StartDocument,
        EndDocument
    }

    public class SeparationSettings
    {
        public SeparationType Type { get; set; }

        /// <summary>
        /// DefaultValueHandling.Ignore drops 0, false and null from JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int PageCount { set; get; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool DeletePage { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SeparatorPlacement? Placement { set; get; }

        /// <summary>
        /// DeletePage outranks Placement: DeletePage true with Placement EndDocument yields
        /// Deleted; DeletePage false with Placement null yields StartDocument.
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
