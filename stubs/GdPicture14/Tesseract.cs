// Stand-in helper for GdPicture14 (no GdPicture type): text recognition by Debian's tesseract.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GdPicture14
{
    internal static class Tesseract
    {
        /// <summary>
        /// The text of the image, page separators and surrounding white space removed.
        /// </summary>
        public static string ReadText(Bitmap image, string languages, string resourceFolder)
        {
            var folder = Tools.CreateScratchFolder();
            try
            {
                var png = Path.Combine(folder, "image.png");
                image.Save(png, ImageFormat.Png);
                var dpi = image.HorizontalResolution > 0 ? image.HorizontalResolution : 300;
                var result = Run(png, "-", languages, resourceFolder, dpi, string.Empty);
                return result.Replace("\f", string.Empty).Trim();
            }
            finally
            {
                Tools.DeleteFolder(folder);
            }
        }

        /// <summary>
        /// Writes a PDF page that holds only the recognised text (invisible, placed over the words), the
        /// size of the image at the given resolution, and returns its path.
        /// </summary>
        public static string WriteTextLayer(string png, string outputBase, string languages, string resourceFolder, float dpi)
        {
            Run(png, outputBase, languages, resourceFolder, dpi, "-c textonly_pdf=1 pdf");
            return outputBase + ".pdf";
        }

        private static string Run(string input, string output, string languages, string resourceFolder, float dpi, string configuration)
        {
            var arguments = string.Format(CultureInfo.InvariantCulture, "{0} {1} -l {2} --dpi {3}{4} {5}",
                Tools.Quote(input), output == "-" ? "-" : Tools.Quote(output), Languages(languages),
                (int)Math.Round(dpi), TessdataOption(languages, resourceFolder), configuration);
            // One thread per tesseract: tasks and pages run side by side, and tesseract's own threads
            // then only get in each other's way.
            var result = Tools.Run("tesseract", arguments, "OMP_THREAD_LIMIT", "1");
            if (result.ExitCode != 0)
            {
                throw new InvalidOperationException("tesseract failed: " + result.Errors);
            }

            return result.Output;
        }

        /// <summary>
        /// GdPicture's language names are tesseract's codes; without any, English is read.
        /// </summary>
        private static string Languages(string languages)
        {
            return string.IsNullOrWhiteSpace(languages) ? "eng" : languages.Trim();
        }

        /// <summary>
        /// The resource folder is used where it holds the data of every language asked for; otherwise
        /// tesseract reads its own installed data.
        /// </summary>
        private static string TessdataOption(string languages, string resourceFolder)
        {
            if (string.IsNullOrEmpty(resourceFolder))
            {
                return string.Empty;
            }

            IEnumerable<string> codes = Languages(languages).Split('+');
            return codes.All(c => File.Exists(Path.Combine(resourceFolder, c + ".traineddata")))
                ? " --tessdata-dir " + Tools.Quote(resourceFolder)
                : string.Empty;
        }
    }
}
