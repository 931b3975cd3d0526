// Stand-in for Aspose.Pdf.Generator: a section, one page of the document.
namespace Aspose.Pdf.Generator
{
    public class Section
    {
        private bool _isLandscape;

        public Section()
        {
            PageInfo = new PageInfo();
            Paragraphs = new Paragraphs();
        }

        public PageInfo PageInfo { get; set; }

        public Paragraphs Paragraphs { get; private set; }

        /// <summary>
        /// Turning the page swaps PageInfo's width and height.
        /// </summary>
        public bool IsLandscape
        {
            get { return _isLandscape; }
            set
            {
                if (value != _isLandscape)
                {
                    var width = PageInfo.PageWidth;
                    PageInfo.PageWidth = PageInfo.PageHeight;
                    PageInfo.PageHeight = width;
                }
                _isLandscape = value;
            }
        }
    }
}
