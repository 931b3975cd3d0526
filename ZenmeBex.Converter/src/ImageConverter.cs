/*
 * Wraps one raster image in a single-section PDF, shrinking it to fit the printable area when
 * needed. The constructor fixes the image type from the extension. Convert reads the stream twice:
 * once through a Bitmap to learn the size and orientation, then again through Aspose during Save.
 */
using System.Drawing;
using System.IO;
using aPdf = Aspose.Pdf.Generator;

namespace ZenmeBex.Converter
{
	class ImageConverter : IDocumentConverter
	{
		private aPdf.ImageFileType Type { get; set; }

		public ImageConverter(string extension)
		{
			Type = RecognizeFileType(extension);
		}

		/// <summary>
		/// .tif, .tiff and any other unmatched extension map to Tiff.
		/// </summary>
		private static aPdf.ImageFileType RecognizeFileType(string extension)
		{
			switch (extension)
			{
				case (".jpg"): return aPdf.ImageFileType.Jpeg;
				case (".png"): return aPdf.ImageFileType.Png;
				case (".gif"): return aPdf.ImageFileType.Gif;
				case (".bmp"): return aPdf.ImageFileType.Bmp;
				default: return aPdf.ImageFileType.Tiff;
			}
		}

		public bool Convert(Stream stream, string filename)
		{
			var pdfConverter = new aPdf.Pdf();
			var section = pdfConverter.Sections.Add();

			var image = new aPdf.Image(section)
			{
				ImageInfo = { ImageFileType = Type, ImageStream = stream },
			};

			var streamStart = stream.Position;
			using (Bitmap bitmap = new Bitmap(stream))
			{
				// Wider-than-tall images get a landscape page.
				section.IsLandscape = (bitmap.Width > bitmap.Height);
				var pageWidth = section.PageInfo.PageWidth - section.PageInfo.Margin.Left - section.PageInfo.Margin.Right;
				var pageHeight = section.PageInfo.PageHeight - section.PageInfo.Margin.Top - section.PageInfo.Margin.Bottom;
				// Only oversize images are scaled, and only along the axis that overflows most.
				// For a 500x700 printable area and a 1000x700 image, widthRatio is 2 and
				// heightRatio is 1, so the width is fixed to 500.
				if (pageWidth < bitmap.Width || pageHeight < bitmap.Height)
				{
					var widthRatio = bitmap.Width / pageWidth;
					var heightRatio = bitmap.Height / pageHeight;
					if (widthRatio > heightRatio)
						image.ImageInfo.FixWidth = pageWidth;
					else
						image.ImageInfo.FixHeight = pageHeight;
				}
			}

			// Bitmap advanced the stream, and Aspose reads the image from the same stream at Save,
			// so the start position must be restored first.
			stream.Position = streamStart;
			section.Paragraphs.Add(image);
			pdfConverter.Save(filename);

			return true;
		}
	}
}
