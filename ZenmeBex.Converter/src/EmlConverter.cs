/*
 * Loads an email stream through Aspose.Words as MHTML and saves it as PDF, returning true once
 * both calls return.
 */
using System.IO;
using Aspose.Words;

namespace ZenmeBex.Converter
{
	class EmlConverter : IDocumentConverter
	{
		public bool Convert(Stream stream, string filename)
		{
			var loadOptions = new Aspose.Words.LoadOptions { LoadFormat = LoadFormat.Mhtml };
			var eml = new Aspose.Words.Document(stream, loadOptions);
			eml.Save(filename, new Aspose.Words.Saving.PdfSaveOptions() );

			return true;
		}
	}
}
