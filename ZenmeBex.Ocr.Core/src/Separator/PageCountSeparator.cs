using System;
using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Separator
{
    /// <summary>
    /// Every pageCount-th page it is asked about ends a document, e.g. with 2 the pages 1, 2, 3, 4, 5
    /// give documents of pages 1-2, 3-4 and 5. The page stays in its document.
    /// </summary>
    public class PageCountSeparator : ISeparator
    {
        private readonly int _pageCount;
        private int _pages;

        public PageCountSeparator(int pageCount)
        {
            if ( pageCount < 1 ) throw new ArgumentOutOfRangeException(nameof(pageCount));
            _pageCount = pageCount;
        }

        public SeparatorPlacement Placement
        {
            get { return SeparatorPlacement.EndDocument; }
        }

        public bool IsSeparator(GdPicturePage page)
        {
            _pages++;
            return _pages % _pageCount == 0;
        }
    }
}
