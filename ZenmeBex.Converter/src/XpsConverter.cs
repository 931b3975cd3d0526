/*
 * Loads an XPS stream into an Aspose.Pdf document and saves it to filename.
 */
using System.IO;
using Aspose.Pdf;

namespace ZenmeBex.Converter
{
	class XpsConverter : IDocumentConverter
	{
		public bool Convert(Stream stream, string filename)
		{
			var xpsConverter = new Document(stream, new XpsLoadOptions());
			xpsConverter.Save(filename);
			return true;
		}
	}
}
