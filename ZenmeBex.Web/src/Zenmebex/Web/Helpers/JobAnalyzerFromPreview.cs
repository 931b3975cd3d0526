/*
 * Corrects the base analyzer's impression counts with the page count of a rendered preview, but
 * only when the preview has pages and its count differs from the black and white plus colour
 * total.
 */
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Preview;

namespace ZenmeBex.Web.Helpers
{
	public class JobAnalyzerFromPreview : JobAnalyzer
	{
		private readonly string _parserPath;

		private readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();
		
		public JobAnalyzerFromPreview(string parserPath)
		{
			_parserPath = parserPath;
		}

		public override Accounting Analyze(Job job)
		{
			var result = base.Analyze(job);

			var preview = PreviewFactory.Generate(_parserPath, job, 0);
			// When only one kind is non-zero, it gets the whole page count, and when both are zero
			// all pages count as black and white. Sheets always becomes the page count.
			if (preview.PageCount > 0 && (result.BlackwhiteImpression + result.StandardColourImpression) != preview.PageCount)
			{
				var oldBw = result.BlackwhiteImpression;
				var oldColor = result.StandardColourImpression;
				if (oldBw == 0 && oldColor == 0)
				{
					result.BlackwhiteImpression = preview.PageCount;
				}
				else if (oldBw == 0 && oldColor > 0)
				{
					result.StandardColourImpression = preview.PageCount;
				}
				else if (oldBw > 0 && oldColor == 0)
				{
					result.BlackwhiteImpression = preview.PageCount;
				}
				else
				{
					// In all cases, Color takes the priority, always on round-up
					result.BlackwhiteImpression = preview.PageCount * oldBw / (oldBw + oldColor);
					result.StandardColourImpression = preview.PageCount - result.BlackwhiteImpression;
				}
				result.Sheets = preview.PageCount;

				_log.Info("Accounting mismatch.. changing ({0}, {1}) -> ({2}, {3}) for job {4}: {5}", 
					oldBw, oldColor,
					result.BlackwhiteImpression, result.StandardColourImpression,
					job.Id, job.Title);
			}
			
			return result;
		}
	}
}
