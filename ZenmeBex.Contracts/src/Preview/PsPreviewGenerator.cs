/*
 * Renders PDF and PostScript pages to JPEG in-process through the installed Ghostscript library.
 * Callback is passed to it as a silent stdio handler.
 */
using System;
using Ghostscript.NET;
using Ghostscript.NET.Viewer;

namespace ZenmeBex.Contracts.Preview
{
    class PsPreviewGenerator : BaseFilePreviewGenerator
    {
        protected override void GeneratePreviewImages()
        {
            // Uses the most recently installed GPL Ghostscript.
            var version = GhostscriptVersionInfo.GetLastInstalledVersion(
                GhostscriptLicense.GPL,
                default(GhostscriptLicense));

            // The 22 dpi resolution and the page%d.jpg output match the other low-resolution
            // generators and the file names the base class reads.
            var jpg = new GhostscriptJpegDevice()
            {
                Device = GhostscriptJpegDeviceType.Jpeg,
                GraphicsAlphaBits = GhostscriptImageDeviceAlphaBits.V_2,
                TextAlphaBits = GhostscriptImageDeviceAlphaBits.V_2,
                ResolutionXY = new GhostscriptImageDeviceResolution(22, 22),
                JpegQuality = 80,
                OutputPath = string.Format("{0}page%d.jpg", Output)
            };
            jpg.InputFiles.Add(Filename);
            jpg.Process(version, true, new Callback());
        }
    }

    /// <summary>
    /// Discards Ghostscript's stdout and stderr, and answers every stdin request with an empty
    /// string.
    /// </summary>
    class Callback : GhostscriptStdIO
    {
        public Callback()
            : base(false, false, false)
        {

        }

        public override void StdIn(out string input, int count)
        {
            input = String.Empty;
        }

        public override void StdOut(string output)
        {

        }

        public override void StdError(string error)
        {
        }
    }
}
