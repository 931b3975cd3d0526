// Stand-in for Aspose.Pdf: a colour.
using System.Drawing;

namespace Aspose.Pdf
{
    public sealed class Color
    {
        internal Color(System.Drawing.Color value)
        {
            Value = value;
        }

        internal System.Drawing.Color Value { get; private set; }

        /// <summary>
        /// An HTML colour: "#RRGGBB", "#RGB" or a colour name.
        /// </summary>
        public static Color Parse(string text)
        {
            return new Color(ColorTranslator.FromHtml(text));
        }
    }
}
