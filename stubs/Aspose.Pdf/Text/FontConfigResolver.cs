// Stand-in for Aspose.Pdf: gives PDFsharp the font files that fontconfig (fc-match) names.
using System.IO;
using PdfSharp.Fonts;

namespace Aspose.Pdf.Text
{
    internal class FontConfigResolver : IFontResolver
    {
        private static readonly object Lock = new object();

        /// <summary>
        /// PDFsharp finds no fonts by itself outside Windows.
        /// </summary>
        public static void Register()
        {
            lock (Lock)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new FontConfigResolver();
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            var pattern = familyName + (isBold ? ":bold" : string.Empty) + (isItalic ? ":italic" : string.Empty);
            return new FontResolverInfo(Tools.Run("fc-match", "-f %{file} \"" + pattern + "\"").Output);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }
    }
}
