/*
 * Holds job settings read from PJL XPIF headers; a new instance starts with an unknown paper
 * format and one copy, while Sides and Color stay null until set.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Analyzer
{
    public class PjlInfo
    {
        public PaperFormat Format { get; set; }
        public int Copies { get; set; }
        public string Sides { get; set; }
        public string Color { get; set; }

        public PjlInfo()
        {
            Format = PaperFormat.Unknown;
            Copies = 1;
        }

        public override string ToString()
        {
            return string.Format("Format: {0}, Copies: {1}, Sides: {2}, Color: {3}.", Format, Copies, Sides, Color);
        }
    }
}
