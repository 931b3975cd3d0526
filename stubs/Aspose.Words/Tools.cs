// Stand-in helper shared by the Aspose stand-ins (no Aspose type): runs Debian's command-line tools.
// Aspose.Cells, Aspose.Slides and Aspose.Pdf compile this file too.
using System;
using System.Diagnostics;
using System.IO;

namespace Aspose
{
    internal static class Tools
    {
        /// <summary>
        /// Runs the program to its end and returns what it wrote to standard output and standard error.
        /// </summary>
        public static (string Output, string Errors) Run(string program, string arguments)
        {
            var start = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                var errors = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (output, errors.Result);
            }
        }

        /// <summary>
        /// A new empty folder in the temp folder; the caller deletes it.
        /// </summary>
        public static string CreateScratchFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "aspose-stand-in-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Has LibreOffice ("soffice --headless --convert-to") convert the content and returns the
        /// converted file. Each call gets its own scratch folder and LibreOffice profile, so calls may run
        /// side by side.
        /// </summary>
        /// <param name="sourceName">The name the content is saved under; without an extension LibreOffice
        /// tells the format from the content.</param>
        /// <param name="inputFilter">A LibreOffice import filter, or null to let LibreOffice choose.</param>
        /// <param name="format">What --convert-to is given, e.g. "pdf:writer_pdf_Export".</param>
        public static byte[] ConvertWithLibreOffice(byte[] content, string sourceName, string inputFilter, string format)
        {
            var folder = CreateScratchFolder();
            try
            {
                var source = Path.Combine(folder, sourceName);
                var output = Path.Combine(folder, "out");
                File.WriteAllBytes(source, content);
                var result = Run("soffice", string.Format(
                    "\"-env:UserInstallation={0}\" --headless --norestore {1}--convert-to \"{2}\" --outdir \"{3}\" \"{4}\"",
                    new Uri(Path.Combine(folder, "profile")).AbsoluteUri,
                    inputFilter == null ? string.Empty : "\"--infilter=" + inputFilter + "\" ",
                    format, output, source));
                var converted = Directory.Exists(output) ? Directory.GetFiles(output) : new string[0];
                if (converted.Length == 0)
                {
                    throw new InvalidOperationException("LibreOffice did not convert the document. " + result.Output + result.Errors);
                }

                return File.ReadAllBytes(converted[0]);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
