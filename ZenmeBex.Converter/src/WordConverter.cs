/*
 * Loads a Word or RTF stream with Aspose.Words; Save picks the output format from the extension of
 * filename.
 */
using System.IO;
using Aspose.Words;

namespace ZenmeBex.Converter
{
	class WordConverter : IDocumentConverter
	{
		public bool Convert(Stream stream, string filename)
		{
			var wordConverter = new Document(stream);
			wordConverter.Save(filename);
			return true;
		}
	}
}
