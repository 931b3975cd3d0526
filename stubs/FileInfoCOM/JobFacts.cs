// Stand-in for the FileInfoCOM component: the facts read from a job, as the component hands them back.
namespace FileInfoCOM
{
    internal class JobFacts
    {
        private const double MmPerPoint = 25.4 / 72;

        public int BlackWhitePages { get; set; }

        public int ColourPages { get; set; }

        public int Copies { get; set; } = 1;

        public double WidthInMm { get; set; }

        public double HeightInMm { get; set; }

        public string PaperName { get; set; }

        public bool HasPaper => WidthInMm > 0 || !string.IsNullOrEmpty(PaperName);

        /// <summary>
        /// Counts a finished page once per copy printed of it.
        /// </summary>
        public void AddPage(bool colour, int copies)
        {
            if (colour)
            {
                ColourPages += copies;
            }
            else
            {
                BlackWhitePages += copies;
            }
        }

        public void SetPaperInPoints(string name, double width, double height)
        {
            PaperName = name;
            WidthInMm = width * MmPerPoint;
            HeightInMm = height * MmPerPoint;
        }

        public void Fill(ref int blackWhitePages, ref int colourPages, ref int copies, ref double widthInMm,
            ref double heightInMm, ref string paperName)
        {
            blackWhitePages = BlackWhitePages;
            colourPages = ColourPages;
            copies = Copies;
            widthInMm = WidthInMm;
            heightInMm = HeightInMm;
            paperName = (PaperName ?? string.Empty) + "\0";
        }
    }
}
