/*
 * Six on/off image enhancement switches; with DefaultValueHandling.Ignore each false flag is left
 * out of JSON, so an all-false object serializes to {}.
 */
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class InputEnhancement
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Deskew { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Despeckle { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool RemovePunchHoles { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool RemoveBorders { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool RemoveBlankPages { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool DetectOrientation { get; set; }
        
        /// <summary>
        /// True when any flag is set; a new flag must be added to this chain too, or an object with
        /// only that flag on reports false.
        /// </summary>
        public bool ShouldSave()
        {
            return Deskew || Despeckle || RemovePunchHoles || RemoveBorders || RemoveBlankPages || DetectOrientation;
        }
    }
}
