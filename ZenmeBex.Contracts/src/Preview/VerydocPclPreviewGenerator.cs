/*
 * Runs the pcl2img tool on a PCL file and writes either one PDF or per-page JPEGs into Output.
 */
namespace ZenmeBex.Contracts.Preview
{
    class VerydocPclPreviewGenerator : BaseExePreviewGenerator
    {
        private const string Key = "VERYDOC_PCL_LICENSE_KEY";

        public VerydocPclPreviewGenerator(string binary)
            : base(binary)
        {
        }

        protected override string Arguments()
        {
            // High resolution writes "<job id>.pdf", the file PreviewExists looks for. Otherwise
            // the tool writes 180x256 page%d.jpg images.
            return HighResolution ?
                string.Format("-$ {0} \"{1}\" \"{2}{3}.pdf\"", Key, Filename, Output, Job.Id) :
                string.Format("-$ {0} -width 180 -height 256 \"{1}\" \"{2}page%d.jpg\"", Key, Filename, Output);
        }
    }
}
