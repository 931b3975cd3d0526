using System;
using System.IO;
using System.Linq;
using GdPicture14;
using ZenmeBex.Ocr.Core.FileReader;

namespace ZenmeBex.Ocr.Core.Utils
{
    public static class TaskUtils
    {
        /// <summary>
        /// Scans arrive as PDF, TIFF or JPEG files.
        /// </summary>
        private static readonly string[] SupportedExtensions = { ".pdf", ".tif", ".tiff", ".jpg", ".jpeg" };

        /// <summary>
        /// Gives the file's extension in lower case with its dot, e.g. ".pdf", whether or not it is
        /// supported.
        /// </summary>
        public static bool IsFileSupported(string filePath, out string extension)
        {
            extension = Path.GetExtension(filePath).ToLowerInvariant();
            return SupportedExtensions.Contains(extension);
        }

        /// <summary>
        /// A reader for a PDF file, or for the pages of a TIFF or JPEG file.
        /// </summary>
        public static IFileReader CreateFileReader(GdPictureImaging gdImaging, string filePath)
        {
            string extension;
            if (!IsFileSupported(filePath, out extension))
            {
                throw new NotSupportedException("File type " + extension + " not supported");
            }

            if (extension == ".pdf")
            {
                return PdfReader.Create(gdImaging, filePath);
            }

            return ImageReader.Create(gdImaging, filePath, extension == ".tif" || extension == ".tiff");
        }
    }
}
