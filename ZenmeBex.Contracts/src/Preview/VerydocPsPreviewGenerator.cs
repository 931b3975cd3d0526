/*
 * Runs the ps2img tool on a PDF or PostScript file and writes either one PDF or per-page JPEGs
 * into Output.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Preview
{
    class VerydocPsPreviewGenerator : BaseExePreviewGenerator
    {
        private static string Key = "VERYDOC_PS_LICENSE_KEY";

        public VerydocPsPreviewGenerator(string binary)
            : base(binary)
        {
        }

        protected override string Arguments()
        {
            // High resolution writes "<job id>.pdf", the file PreviewExists checks. Otherwise the
            // tool writes page%d.jpg images at 22 dpi.
            return HighResolution ?
                string.Format("-$ {0} \"{1}\" \"{2}{3}.pdf\"", Key, Filename, Output, Job.Id) :
                string.Format("-$ {0} -r 22 \"{1}\" \"{2}page%d.jpg\"", Key, Filename, Output);
        }
    }
}
