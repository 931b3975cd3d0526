// Stand-in helper for GdPicture14 (no GdPicture type): PDF/A conversion and size reduction by Debian's gs.
using System;
using System.IO;

namespace GdPicture14
{
    internal static class Ghostscript
    {
        /// <summary>
        /// The PDF written again as PDF/A of the given part (1 to 3), conformance level B.
        /// </summary>
        public static byte[] ToPdfA(byte[] content, int part)
        {
            return Write(content, "-dPDFA=" + part + " -dPDFACompatibilityPolicy=1 -sColorConversionStrategy=RGB");
        }

        /// <summary>
        /// Runs gs's pdfwrite device on the file with the given options; throws when gs fails.
        /// </summary>
        public static void Write(string input, string output, string options)
        {
            var result = Tools.Run("gs", "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=pdfwrite " + options
                + " -sOutputFile=" + Tools.Quote(output) + " " + Tools.Quote(input));
            if (result.ExitCode != 0 || !File.Exists(output))
            {
                throw new InvalidOperationException("gs failed: " + result.Output + result.Errors);
            }
        }

        private static byte[] Write(byte[] content, string options)
        {
            var folder = Tools.CreateScratchFolder();
            try
            {
                var input = Path.Combine(folder, "in.pdf");
                var output = Path.Combine(folder, "out.pdf");
                File.WriteAllBytes(input, content);
                Write(input, output, options);
                return File.ReadAllBytes(output);
            }
            finally
            {
                Tools.DeleteFolder(folder);
            }
        }
    }
}
