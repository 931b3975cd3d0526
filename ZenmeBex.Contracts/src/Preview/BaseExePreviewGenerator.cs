/*
 * Produces preview output by running an external program with arguments that each subclass builds,
 * and blocks until the program exits.
 */
using System.Diagnostics;

namespace ZenmeBex.Contracts.Preview
{
    abstract class BaseExePreviewGenerator : BaseFilePreviewGenerator
    {
        private readonly string _binary;

        protected BaseExePreviewGenerator(string binary)
        {
            _binary = binary;
        }

        protected override void GeneratePreviewImages()
        {
            var startInfo = new ProcessStartInfo();
            // The path is quoted so that a binary path containing spaces reaches the process as
            // one file name.
            startInfo.FileName = string.Format("\"{0}\"", _binary);
            startInfo.Arguments = Arguments();
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;

            // Waiting for exit makes sure the files are on disk before the base class checks for
            // them and reads a page.
            using (var process = Process.Start(startInfo))
                process.WaitForExit();
            
        }

        protected abstract string Arguments();
    }
}
