// Stand-in for Ghostscript.NET: finds the gs executable on PATH and asks it its version.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Ghostscript.NET
{
    /// <summary>
    /// One installed Ghostscript. Only Debian's `gs` executable on PATH is looked for, and it is
    /// counted as a GPL installation.
    /// </summary>
    public class GhostscriptVersionInfo
    {
        private const string ExecutableName = "gs";

        internal GhostscriptVersionInfo(string executablePath, Version version, GhostscriptLicense licenseType)
        {
            ExecutablePath = executablePath;
            Version = version;
            LicenseType = licenseType;
        }

        internal string ExecutablePath { get; private set; }

        internal Version Version { get; private set; }

        internal GhostscriptLicense LicenseType { get; private set; }

        /// <summary>
        /// Installations whose licence is one of the given flags; empty when none is installed.
        /// </summary>
        public static List<GhostscriptVersionInfo> GetInstalledVersions(GhostscriptLicense licenseType)
        {
            var versions = new List<GhostscriptVersionInfo>();

            if ((licenseType & GhostscriptLicense.GPL) != 0)
            {
                var path = FindOnPath(ExecutableName);
                if (path != null)
                {
                    var version = AskVersion(path);
                    if (version != null)
                        versions.Add(new GhostscriptVersionInfo(path, version, GhostscriptLicense.GPL));
                }
            }

            return versions;
        }

        /// <summary>
        /// The newest installation with one of the licences in licenseType; on equal versions one
        /// with the licencePriority licence wins. Null when none is installed.
        /// </summary>
        public static GhostscriptVersionInfo GetLastInstalledVersion(GhostscriptLicense licenseType, GhostscriptLicense licensePriority)
        {
            GhostscriptVersionInfo last = null;

            foreach (var info in GetInstalledVersions(licenseType))
            {
                if (last == null || info.Version > last.Version
                    || (info.Version == last.Version && (info.LicenseType & licensePriority) != 0))
                {
                    last = info;
                }
            }

            return last;
        }

        private static string FindOnPath(string name)
        {
            var pathVariable = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;

            foreach (var dir in pathVariable.Split(Path.PathSeparator))
            {
                if (string.IsNullOrEmpty(dir))
                    continue;

                try
                {
                    var candidate = Path.Combine(dir, name);
                    if (File.Exists(candidate))
                        return candidate;
                }
                catch (ArgumentException)
                {
                    // A PATH entry with invalid characters is skipped.
                }
            }

            return null;
        }

        /// <summary>
        /// Runs `gs --version`; null when it cannot be run or its answer is not a version.
        /// </summary>
        private static Version AskVersion(string executablePath)
        {
            try
            {
                var startInfo = new ProcessStartInfo(executablePath, "--version")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                using (var process = Process.Start(startInfo))
                {
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();

                    Version version;
                    if (process.ExitCode == 0 && Version.TryParse(output.Trim(), out version))
                        return version;
                }
            }
            catch (Exception)
            {
                // An executable that cannot be started counts as not installed.
            }

            return null;
        }
    }
}
