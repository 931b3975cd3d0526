// Stand-in helper for GdPicture14 (no GdPicture type): runs Debian's command-line tools and keeps scratch folders.
using System;
using System.Diagnostics;
using System.IO;

namespace GdPicture14
{
    internal static class Tools
    {
        /// <summary>
        /// Runs the program to its end, with the environment variable if one is given; the exit code,
        /// standard output and standard error come back.
        /// A program that is not installed gives exit code -1 and the reason as the error text.
        /// </summary>
        public static (int ExitCode, string Output, string Errors) Run(string program, string arguments, string environmentName = null, string environmentValue = null)
        {
            var start = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (environmentName != null)
            {
                start.EnvironmentVariables[environmentName] = environmentValue;
            }

            try
            {
                using (var process = Process.Start(start))
                {
                    var errors = process.StandardError.ReadToEndAsync();
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return (process.ExitCode, output, errors.Result);
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                return (-1, string.Empty, program + ": " + ex.Message);
            }
        }

        /// <summary>
        /// A new empty folder in the temp folder; the caller deletes it with DeleteFolder.
        /// </summary>
        public static string CreateScratchFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "gdpicture-stand-in-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void DeleteFolder(string folder)
        {
            if (folder != null && Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        public static string Quote(string path)
        {
            return "\"" + path.Replace("\"", "\\\"") + "\"";
        }
    }
}
