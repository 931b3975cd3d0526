/*
 * Scores text converters against up to three sample input/expected pairs that the user submits.
 * Evaluate takes either the single converter named in the model or every name listed in
 * conversions.txt, builds each one and runs the filled pairs through it. Each converter's score is
 * its largest Levenshtein distance between expected and actual output, and only converters that
 * match exactly or come close enough reach the result view.
 */
using System;
using ZenmeBex.Contracts.Conversion;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using System.Linq;
using System.Web.Mvc;
using System.IO;

namespace ZenmeBex.Web.Controllers
{
    public class ConversionEvaluatorController : BaseController
    {
        public ActionResult Index()
        {
            return View(new ConversionEvaluationModel());
        }

        public ActionResult Evaluate(ConversionEvaluationModel model)
        {
            var converters = Server.MapPath("~/App_Data/conversions.txt");
            // An empty Conversion means every converter name in App_Data/conversions.txt is tried,
            // one name per line.
            var converterNames = string.IsNullOrEmpty(model.Conversion) ? System.IO.File.ReadAllLines(converters) : new[] {model.Conversion};
            var result = new ConversionEvaluationResultModel();
            foreach (var converterName in converterNames)
            {
                var converter = ConversionBuilder.Create(converterName, false);
                var evaluationResult = new ConversionEvaluationResult { Conversion = converterName };
                AddConvertedModelToResult(model, converter, evaluationResult);

                // A converter is kept when its worst distance is zero or below half the shortest
                // expected string, using integer division: a shortest length of 9 gives 4, so
                // distance 3 passes and 4 fails. The zero test runs first, so Min is evaluated
                // only when the distance is nonzero.
                if (evaluationResult.Distance == 0 || evaluationResult.Distance < evaluationResult.Pairs.Min(e => e.Expected.Length) / 2)
                {
                    result.Results.Add(evaluationResult);
                }
            }

            return View(result);
        }

        private void AddConvertedModelToResult(ConversionEvaluationModel model,ITextConversion converter,
                                               ConversionEvaluationResult evalResult)
        {
            AddPairToResult(model.Pair1, converter, evalResult);
            AddPairToResult(model.Pair2, converter, evalResult);
            AddPairToResult(model.Pair3, converter, evalResult);

            foreach (var pair in evalResult.Pairs)
            {
                var distance = Levenshtein.Distance(pair.Expected, pair.Output);
                // Taking the maximum means one badly converted pair fails the converter even when
                // the other pairs match.
                evalResult.Distance = Math.Max(evalResult.Distance, distance);
            }
        }

        private void AddPairToResult(EvaluationPair pair, ITextConversion converter, ConversionEvaluationResult evalResult)
        {
            // Missing or unfilled pairs are skipped, so a result can hold fewer than three pairs.
            if (pair == null || !pair.IsFilled) return;
            // Output is set on the object returned by Clone, not on the posted pair, because the
            // same model pairs are reused for every converter in the loop.
            var newPair = pair.Clone();
            newPair.Output = converter.Convert(newPair.Input);
            evalResult.Pairs.Add(newPair);
        }
    }
}
