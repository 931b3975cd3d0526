/*
 * Copies the source stream, from its current position, byte for byte into a file that is created
 * or overwritten.
 */
using System.IO;

namespace ZenmeBex.Converter
{
	class EmptyConverter : IDocumentConverter
	{
		public bool Convert(Stream stream, string filename)
		{
			using (FileStream fileStream = File.Create(filename))
			{
				stream.CopyTo(fileStream);
			}

			return true;
		}
	}
}
