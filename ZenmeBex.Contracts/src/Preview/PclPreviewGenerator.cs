/*
 * Renders PCL files with an external program into 180x256, 22 dpi JPEGs named page%d.jpg in
 * Output, the pattern the base class reads back.
 */
namespace ZenmeBex.Contracts.Preview
{
    class PclPreviewGenerator : BaseExePreviewGenerator
    {
        public PclPreviewGenerator(string pclBinary)
            : base(pclBinary)
        {
        }

        protected override string Arguments()
        {
            return string.Format("-dNOPAUSE -sDEVICE=jpeg -g180x256 -r22 -sOutputFile={0}page%d.jpg \"{1}\"", Output, Filename);
        }
    }
}
