/*
 * Marks blank pages as separators. The placement given at construction decides whether
 * DocumentBuilder drops the page, starts the next document with it, or ends the current one with
 * it.
 */
using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Separator
{
    /// <summary>
    /// A blank page is a separator.
    /// </summary>
    public class BlankPageSeparator : ISeparator
    {
        public BlankPageSeparator(SeparatorPlacement placement)
        {
            Placement = placement;
        }

        public SeparatorPlacement Placement { get; }

        public bool IsSeparator(GdPicturePage page)
        {
            return page.IsBlank;
        }
    }
}
