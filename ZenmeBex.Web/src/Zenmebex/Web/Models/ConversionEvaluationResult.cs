/*
 * Holds scored conversion candidates and splits them for display. Results with distance zero form
 * the exact set, shortest conversion first. The rest form the approximate set, ordered by distance
 * and then by conversion length.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.Models
{
    public class ConversionEvaluationResult
    {
        public string Conversion { get; set; }
        public int Distance { get; set; }
        public IList<EvaluationPair> Pairs { get; set; }

        public ConversionEvaluationResult()
        {
            Pairs = new List<EvaluationPair>();
        }
    }

    public class ConversionEvaluationResultModel
    {
        public IList<ConversionEvaluationResult> Results { get; set; }

        /// <summary>
        /// Both filters are lazy LINQ queries, so they run again on every enumeration and reflect
        /// the current contents of Results.
        /// </summary>
        public IEnumerable<ConversionEvaluationResult> Exact => Results.Where(e => e.Distance == 0).OrderBy(e => e.Conversion.Length);
        public IEnumerable<ConversionEvaluationResult> Approx => Results.Where(e => e.Distance != 0).OrderBy(e => e.Distance).ThenBy(e => e.Conversion.Length);

        public ConversionEvaluationResultModel()
        {
            Results = new List<ConversionEvaluationResult>();
        }
    }
}
