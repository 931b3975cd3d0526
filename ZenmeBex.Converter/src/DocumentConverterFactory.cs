/*
 * Picks a converter by file extension and runs it on a source file: Convert normalizes the
 * extension, Create maps it, and the chosen converter reads the opened stream and writes the
 * result path.
 */
using System.IO;
using NLog;

namespace ZenmeBex.Converter
{
	public static class DocumentConverterFactory
	{
		private static readonly AsposeLicense License = AsposeLicense.Production;

		/// <summary>
		/// Matches case-sensitively, so direct callers must pass a lowercase extension with its
		/// leading dot.
		/// </summary>
		public static IDocumentConverter Create(string extension)
		{
			LogManager.GetCurrentClassLogger().Trace("Current state of Aspose License: {0}", License.ToString());

			switch (extension)
			{
				case (".xps"): return new XpsConverter();
				case (".tif"): case (".tiff"):
				case (".jpg"): case (".bmp"):
				case (".gif"): case (".png"): return new ImageConverter(extension);
				case (".rtf"): case (".doc"):
				case (".docx"): return new WordConverter();
				case (".xls"): case (".xlsx"): return new ExcelConverter();
				case (".ppt"): case (".pptx"): return new PowerPointConverter();
				case (".html"): return new HtmlConverter();
				case (".eml"): return new EmlConverter();
				// .pdf, an empty extension and every unlisted one get EmptyConverter, which copies
				// the bytes unchanged.
				case (".pdf"):
				default: return new EmptyConverter();
			}
		}

		public static void Convert(string source, string result)
		{
			var extension = Path.GetExtension(source);
			// For "Report.DOCX" this yields ".docx", so Create returns a WordConverter.
			extension = !string.IsNullOrEmpty(extension) ? extension.ToLower() : string.Empty;
			var converter = Create(extension);
			// FileShare.ReadWrite lets other handles keep the source open; the stream is closed
			// once the converter returns, and the converter's bool is ignored.
			using (FileStream stream = File.Open(source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				converter.Convert(stream, result);
			}
		}
	}
}
