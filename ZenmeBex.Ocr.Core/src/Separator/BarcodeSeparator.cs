using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Separator
{
    /// <summary>
    /// A page with at least one barcode (of the kinds and matching the regex of the task's barcode
    /// settings, as the barcode reader filtered them) is a separator.
    /// </summary>
    public class BarcodeSeparator : ISeparator
    {
        public BarcodeSeparator(SeparatorPlacement placement)
        {
            Placement = placement;
        }

        public SeparatorPlacement Placement { get; }

        public bool IsSeparator(GdPicturePage page)
        {
            return page.Barcodes != null && page.Barcodes.Count > 0;
        }
    }
}
