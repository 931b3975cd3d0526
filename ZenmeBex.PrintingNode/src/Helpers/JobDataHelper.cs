/*
 * Removes what a print job leaves behind: its spooled data file in the Spooler folder beside the
 * executable, and its preview folder under the temp directory. Delete reports the outcome as a
 * boolean. IsInside keeps the spool path inside the Spooler folder.
 */
using NLog;
using System;
using System.IO;

namespace ZenmeBex.PrintingNode.Helpers
{
    class JobDataHelper
    {
        /// <summary>
        /// Returns false when the name resolves outside Spooler or when any I/O step throws. A
        /// missing file or folder is skipped and still counts as success.
        /// </summary>
        public static bool Delete(long id, string filename)
        {
            try
            {
                string spooler = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
                // A null name is replaced with a fixed placeholder so Path.Combine does not throw.
                string spoolFilename = Path.Combine(spooler, filename ?? "wtf");
                if (!IsInside(spooler, spoolFilename))
                {
                    return false;
                }
                if (File.Exists(spoolFilename))
                {
                    File.Delete(spoolFilename);
                }
                // The preview folder is keyed by the numeric job id only, not by the file name.
                string previewPath = Path.Combine(Path.GetTempPath(), "zenmebex", "preview", id.ToString()) + Path.DirectorySeparatorChar;
                if (Directory.Exists(previewPath))
                {
                    Directory.Delete(previewPath, true);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Both paths are resolved to full paths first. The root gets exactly one trailing
        /// separator, so a sibling such as "Spooler2" does not count as inside "Spooler".
        /// "Spooler/../x" resolves outside and returns false.
        /// </summary>
        private static bool IsInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
