/*
 * Spools the presentation stream to a temporary file, loads it with Aspose.Slides, and saves it as
 * PDF.
 */
using System.IO;
using Aspose.Slides;
using Aspose.Slides.Export;

namespace ZenmeBex.Converter
{
	class PowerPointConverter : IDocumentConverter
	{
		public bool Convert(Stream stream, string filename)
		{
			string tempfile = Path.GetTempFileName();
			try
			{
				using (FileStream fileStream = File.Create(tempfile))
				{
					stream.CopyTo(fileStream);
				}

				var pptConverter = new Presentation(tempfile);
				pptConverter.Save(filename, SaveFormat.Pdf);
			}
			finally
			{
				// Runs even when loading or saving throws, so the temporary copy never outlives
				// the call.
				File.Delete(tempfile);
			}
			return true;
		}
	}
}
