/*
 * Chooses a preview renderer from the job's PDL and the renderers it can find, then runs it.
 * Deleted jobs and PDLs with no match get the empty generator. XPS needs an STA thread; PDF and
 * PostScript prefer the ps2img tool over Ghostscript, and PCL prefers pcl2img over GhostPCL. Found
 * executables and Ghostscript detection are cached in static fields after the first success, and a
 * failed search is retried on the next call.
 */
using System.IO;
using System.Threading;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Preview
{
    public class PreviewFactory
    {
        /// <summary>
        /// Stays false until Ghostscript has been found once; after that the check is skipped.
        /// </summary>
        private static bool _hasGhostScript;

        private static string _verydocPsBinary;
        private static string _verydocPclBinary;
        private static string _pclBinary;

        public static IPreviewGenerator Create(string path, Job job)
        {
            IPreviewGenerator generator = new EmptyPreviewGenerator();

            if (job.State != JobState.Deleted)
                switch (job.Pdl)
                {
                    case Pdl.Xps:

                        // XpsPreviewGenerator builds WPF visuals and bitmaps, which need an STA
                        // thread. On any other thread the empty generator is kept.
                        if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                            generator = new XpsPreviewGenerator();
                        break;

                    case Pdl.Pdf:
                    case Pdl.Ps3:

                        if (HasVerydocPsInstalled(path))
                            generator = new VerydocPsPreviewGenerator(_verydocPsBinary);
                        else if (HasGhostScriptInstalled())
                            generator = new PsPreviewGenerator();
                        break;

                    case Pdl.Pclxl:
                    case Pdl.Pcl5:

                        if (HasVerydocPclInstalled(path))
                            generator = new VerydocPclPreviewGenerator(_verydocPclBinary);
                        else if (HasGhostPclInstalled(path))
                            generator = new PclPreviewGenerator(_pclBinary);
                        break;
                }

            return generator;
        }

        public static Entities.Preview Generate(string path, Job job, int page = 0)
        {
            // The generator returned by Create has no Output set, so file-based generators use
            // their default temp folder.
            return Create(path, job).Generate(job, page);
        }

        private static string FindExe(string basePath, string dirPath, string exeFilter)
        {
            var binary = string.Empty;
            // dirPath is relative to basePath, so "..\Parser\..." resolves to a Parser folder
            // beside basePath.
            var dir = Path.Combine(basePath, dirPath);

            if (Directory.Exists(dir))
            {
                var exe = Directory.GetFiles(dir, exeFilter);
                // The first file that GetFiles returns is taken. With the "*.exe" filter, any
                // executable in the GhostPCL folder qualifies.
                if (exe.Length > 0)
                    binary = exe[0];
            }

            return binary;
        }

        private static bool HasGhostPclInstalled(string basePath)
        {
            // Only a non-empty result is cached, and the path from the first success is kept even
            // if later calls pass a different basePath.
            if (string.IsNullOrEmpty(_pclBinary))
                _pclBinary = FindExe(basePath, @"..\Parser\GhostPCL", "*.exe");

            return !string.IsNullOrEmpty(_pclBinary);
        }

        private static bool HasVerydocPclInstalled(string basePath)
        {
            if (string.IsNullOrEmpty(_verydocPclBinary))
                _verydocPclBinary = FindExe(basePath, @"..\Parser\pcl2img", "pcltool.exe");

            return !string.IsNullOrEmpty(_verydocPclBinary);
        }

        private static bool HasVerydocPsInstalled(string basePath)
        {
            if (string.IsNullOrEmpty(_verydocPsBinary))
                _verydocPsBinary = FindExe(basePath, @"..\Parser\ps2img", "ps2image.exe");

            return !string.IsNullOrEmpty(_verydocPsBinary);
        }

        private static bool HasGhostScriptInstalled()
        {
            if (!_hasGhostScript)
            {
                // Asks Ghostscript.NET whether at least one GPL version is installed.
                _hasGhostScript = Ghostscript.NET.GhostscriptVersionInfo
                    .GetInstalledVersions(Ghostscript.NET.GhostscriptLicense.GPL).Count >= 1;
            }
            return _hasGhostScript;
        }  
    }
}
