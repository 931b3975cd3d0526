// Stand-in for GdPicture14: GdPicturePDF's text search (word boxes from pdftotext) and redaction.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace GdPicture14
{
    public partial class GdPicturePDF
    {
        /// <summary>
        /// Redaction regions by page number, in points from the top left corner.
        /// </summary>
        private readonly Dictionary<int, List<(RectangleF Area, Color Color)>> _redactions = new Dictionary<int, List<(RectangleF, Color)>>();

        private List<(string Text, RectangleF Box)> _words;
        private int _wordsVersion = -1;
        private int _wordsPage;

        /// <summary>
        /// Finds the given occurrence (from 1) of the text on the selected page; the boxes of its words
        /// come back in the measurement unit from the origin. The last flag is not used here.
        /// </summary>
        public bool SearchText(string text, int occurrence, bool caseSensitive, bool wholeWords, bool option, ref RectangleF[] rectangles)
        {
            var pageText = PageText(out var words, out var starts);
            if (pageText == null || string.IsNullOrEmpty(text))
            {
                return false;
            }

            var comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var found = 0;
            for (var index = pageText.IndexOf(text, comparison); index >= 0; index = pageText.IndexOf(text, index + 1, comparison))
            {
                var end = index + text.Length;
                if (wholeWords && ((index > 0 && char.IsLetterOrDigit(pageText[index - 1])) || (end < pageText.Length && char.IsLetterOrDigit(pageText[end]))))
                {
                    continue;
                }

                if (++found == occurrence)
                {
                    rectangles = Boxes(words, starts, index, end).ToArray();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Like SearchText, for the given occurrence of a match of the regular expression.
        /// </summary>
        public bool SearchTextRegex(string pattern, int occurrence, bool caseSensitive, ref IEnumerable<RectangleF> rectangles)
        {
            var pageText = PageText(out var words, out var starts);
            if (pageText == null)
            {
                return false;
            }

            var matches = Regex.Matches(pageText, pattern, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase)
                .Cast<Match>().Where(m => m.Length > 0).ToList();
            if (occurrence < 1 || occurrence > matches.Count)
            {
                return false;
            }

            var match = matches[occurrence - 1];
            rectangles = Boxes(words, starts, match.Index, match.Index + match.Length).ToList();
            return true;
        }

        /// <summary>
        /// Marks an area of the selected page (in the measurement unit, from the origin) to be covered in
        /// the colour; ApplyRedaction applies the marks.
        /// </summary>
        public GdPictureStatus AddRedactionRegion(float left, float top, float width, float height, byte red, byte green, byte blue, byte alpha)
        {
            var page = SelectedPage();
            if (page == null)
            {
                return _status;
            }

            var x = ToPoints(left);
            var h = ToPoints(height);
            var y = _origin == PdfOrigin.PdfOriginTopLeft ? ToPoints(top) : page.Height.Point - ToPoints(top) - h;
            if (!_redactions.TryGetValue(_pageNumber, out var regions))
            {
                _redactions[_pageNumber] = regions = new List<(RectangleF, Color)>();
            }

            regions.Add((new RectangleF((float)x, (float)y, (float)ToPoints(width), (float)h), Color.FromArgb(alpha, red, green, blue)));
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// Each marked page is replaced by its picture at 300 dpi with the marked areas painted over,
        /// so nothing under them stays in the file; the picture gets a new text layer from tesseract
        /// (in the languages of the last OCR run), which the painted areas no longer hold.
        /// </summary>
        public GdPictureStatus ApplyRedaction()
        {
            if (_document == null)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            if (_redactions.Count == 0)
            {
                return _status = GdPictureStatus.OK;
            }

            try
            {
                const float dpi = 300;
                var file = ContentFile();
                foreach (var redaction in _redactions)
                {
                    var old = _document.Pages[redaction.Key - 1];
                    var width = old.Width.Point;
                    var height = old.Height.Point;
                    var prefix = Path.Combine(ScratchFolder(), "redacted-" + redaction.Key);
                    var png = RenderPage(file, redaction.Key, dpi, prefix);
                    if (png == null)
                    {
                        return _status = GdPictureStatus.GenericError;
                    }

                    using (var image = new Bitmap(new MemoryStream(File.ReadAllBytes(png))))
                    using (var graphics = Graphics.FromImage(image))
                    {
                        var scale = dpi / 72f;
                        foreach (var region in redaction.Value)
                        {
                            using (var brush = new SolidBrush(region.Color))
                            {
                                graphics.FillRectangle(brush, region.Area.X * scale, region.Area.Y * scale, region.Area.Width * scale, region.Area.Height * scale);
                            }
                        }

                        image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    }

                    var page = _document.InsertPage(redaction.Key - 1);
                    page.Width = XUnit.FromPoint(width);
                    page.Height = XUnit.FromPoint(height);
                    _document.Pages.Remove(_document.Pages[redaction.Key]);
                    using (var graphics = XGraphics.FromPdfPage(page))
                    {
                        graphics.DrawImage(XImage.FromStream(new MemoryStream(File.ReadAllBytes(png))), 0, 0, width, height);
                    }

                    var layer = Tesseract.WriteTextLayer(png, prefix, _lastLanguages, _lastResourceFolder, dpi);
                    AddTextLayer(page, File.ReadAllBytes(layer));
                    File.Delete(layer);
                    File.Delete(png);
                }

                _redactions.Clear();
                Changed();
                return _status = GdPictureStatus.OK;
            }
            catch (InvalidOperationException)
            {
                return _status = GdPictureStatus.GenericError;
            }
        }

        /// <summary>
        /// The words of the selected page joined by single spaces; words holds each word's box (points
        /// from the top left) and starts where each begins in the text.
        /// </summary>
        private string PageText(out List<(string Text, RectangleF Box)> words, out List<int> starts)
        {
            words = null;
            starts = null;
            if (SelectedPage() == null)
            {
                return null;
            }

            if (_wordsVersion != _version || _wordsPage != _pageNumber)
            {
                var output = Path.Combine(ScratchFolder(), "words.html");
                var result = Tools.Run("pdftotext", Range(_pageNumber) + "-bbox " + Tools.Quote(ContentFile()) + " " + Tools.Quote(output));
                if (result.ExitCode != 0)
                {
                    _status = GdPictureStatus.GenericError;
                    return null;
                }

                _words = Regex.Matches(File.ReadAllText(output), "<word xMin=\"([^\"]+)\" yMin=\"([^\"]+)\" xMax=\"([^\"]+)\" yMax=\"([^\"]+)\">([^<]*)</word>")
                    .Cast<Match>()
                    .Select(m =>
                    {
                        var left = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                        var top = float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                        var box = new RectangleF(left, top,
                            float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) - left,
                            float.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) - top);
                        return (System.Net.WebUtility.HtmlDecode(m.Groups[5].Value), box);
                    })
                    .ToList();
                _wordsVersion = _version;
                _wordsPage = _pageNumber;
            }

            words = _words;
            starts = new List<int>();
            var position = 0;
            foreach (var word in words)
            {
                starts.Add(position);
                position += word.Text.Length + 1;
            }

            _status = GdPictureStatus.OK;
            return string.Join(" ", words.Select(w => w.Text));
        }

        /// <summary>
        /// The boxes of the words that the text range touches, in the measurement unit from the origin.
        /// </summary>
        private IEnumerable<RectangleF> Boxes(List<(string Text, RectangleF Box)> words, List<int> starts, int start, int end)
        {
            var pageHeight = SelectedPage().Height.Point;
            for (var i = 0; i < words.Count; i++)
            {
                if (starts[i] < end && starts[i] + words[i].Text.Length > start)
                {
                    var box = words[i].Box;
                    var top = _origin == PdfOrigin.PdfOriginTopLeft ? box.Top : pageHeight - box.Bottom;
                    yield return new RectangleF(ToUnit(box.Left), ToUnit(top), ToUnit(box.Width), ToUnit(box.Height));
                }
            }
        }
    }
}
