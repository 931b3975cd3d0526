/*
 * Contract for all converters: read the source stream, write the result file, and return a bool.
 */
using System.IO;

namespace ZenmeBex.Converter
{
	public interface IDocumentConverter
	{
		bool Convert(Stream stream, string filename);
	}
}
