// Stand-in for Aspose.Pdf: lines of text for a text stamp.
using System.Collections.Generic;

namespace Aspose.Pdf
{
    public class FormattedText
    {
        internal List<string> Lines { get; private set; }

        public FormattedText()
        {
            Lines = new List<string>();
        }

        public void AddNewLineText(string newLineText)
        {
            Lines.Add(newLineText);
        }
    }
}
