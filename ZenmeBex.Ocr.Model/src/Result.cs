/*
 * Outcome of a task: the number of processed pages and its ResultFile list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class Result
    {
        /// <summary>
        /// An int is never null, so it is always written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ProcessedPages { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IList<ResultFile> ResultFiles { get; set; }
    }
}
