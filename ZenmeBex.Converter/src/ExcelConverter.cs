/*
 * Loads a spreadsheet stream into an Aspose.Cells workbook and saves it as PDF.
 */
using System.IO;
using Aspose.Cells;

namespace ZenmeBex.Converter
{
	class ExcelConverter : IDocumentConverter
	{
		public bool Convert(Stream stream, string filename)
		{
			var pdfConverter = new Workbook(stream);
			pdfConverter.Save(filename, SaveFormat.Pdf);
			return true;
		}
	}
}
