// Stand-in for Aspose.Pdf: the pages of a document, numbered from 1.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Pdf
{
    public class PageCollection : IEnumerable<Page>
    {
        private readonly List<Page> _pages;

        internal PageCollection(PdfSharp.Pdf.PdfDocument pdf)
        {
            _pages = pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => new Page(p)).ToList();
        }

        public int Count
        {
            get { return _pages.Count; }
        }

        public Page this[int index]
        {
            get { return _pages[index - 1]; }
        }

        public IEnumerator<Page> GetEnumerator()
        {
            return _pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
