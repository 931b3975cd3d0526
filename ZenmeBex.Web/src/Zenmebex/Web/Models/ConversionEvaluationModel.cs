/*
 * Holds a conversion together with three sample pairs, each made of an input, the expected result
 * and the produced output.
 */
using System;

namespace ZenmeBex.Web.Models
{
    public class EvaluationPair
    {
        public string Input { get; set; }
        public string Output { get; set; }
        public string Expected { get; set; }

        /// <summary>
        /// Needs both Input and Expected to be non-empty; Output plays no part in the check.
        /// </summary>
        public bool IsFilled => !String.IsNullOrEmpty(Input) && !String.IsNullOrEmpty(Expected);

        public override string ToString()
        {
            return String.Format("{0} -> {1} ({2})", Input, Output, Expected);
        }

        /// <summary>
        /// Copies only Input and Expected, so the clone starts with a null Output.
        /// </summary>
        public EvaluationPair Clone()
        {
            return new EvaluationPair()
            {
                Input = Input,
                Expected = Expected
            };
        }
    }

    public class ConversionEvaluationModel
    {
        public String Conversion { get; set; }
        public EvaluationPair Pair1 { get; set; }
        public EvaluationPair Pair2 { get; set; }
        public EvaluationPair Pair3 { get; set; }
    }
}
