// Stand-in for GdPicture14: GdPictureOCR, text recognition of single images by Debian's tesseract.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace GdPicture14
{
    public class GdPictureOCR : IDisposable
    {
        private readonly List<OCRLanguage> _languages = new List<OCRLanguage>();
        private readonly Dictionary<string, string> _results = new Dictionary<string, string>();
        private int _imageId;
        private GdPictureStatus _status = GdPictureStatus.OK;

        /// <summary>
        /// The tessdata folder; where it lacks a language's data, tesseract's installed data is read.
        /// </summary>
        public string ResourceFolder { get; set; }

        /// <summary>
        /// Kept, not applied: pages are read as they face.
        /// </summary>
        public bool EnableOrientationDetection { get; set; }

        public GdPictureStatus GetStat()
        {
            return _status;
        }

        public GdPictureStatus AddLanguage(OCRLanguage language)
        {
            _languages.Add(language);
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetImage(int imageId)
        {
            _imageId = imageId;
            return _status = ImageStore.Get(imageId) == null ? GdPictureStatus.InvalidParameter : GdPictureStatus.OK;
        }

        /// <summary>
        /// Reads the image set last and returns the id of its result (empty, with an error status, when
        /// tesseract fails).
        /// </summary>
        public string RunOCR()
        {
            var image = ImageStore.Get(_imageId);
            if (image == null)
            {
                _status = GdPictureStatus.InvalidParameter;
                return string.Empty;
            }

            try
            {
                var text = Tesseract.ReadText(image, string.Join("+", _languages), ResourceFolder);
                var id = Guid.NewGuid().ToString("N");
                _results[id] = text;
                _status = GdPictureStatus.OK;
                return id;
            }
            catch (InvalidOperationException)
            {
                _status = GdPictureStatus.GenericError;
                return string.Empty;
            }
        }

        /// <summary>
        /// The text of one result, lines separated by "\n".
        /// </summary>
        public string GetOCRResultText(string resultId)
        {
            if (resultId == null || !_results.TryGetValue(resultId, out var text))
            {
                _status = GdPictureStatus.InvalidParameter;
                return string.Empty;
            }

            _status = GdPictureStatus.OK;
            return text;
        }

        /// <summary>
        /// The results one after the other, an empty line between pages. Without line breaks, each
        /// paragraph (lines up to an empty line) becomes one line.
        /// </summary>
        public GdPictureStatus SaveAsText(IEnumerable<string> resultIds, string filePath, OCROutputTextFormat format, bool keepLineBreaks)
        {
            var pages = Pages(resultIds);
            if (pages == null)
            {
                return _status;
            }

            var text = string.Join(Environment.NewLine + Environment.NewLine,
                pages.Select(p => string.Join(Environment.NewLine + Environment.NewLine, p.Select(l => string.Join(keepLineBreaks ? Environment.NewLine : " ", l)))));
            File.WriteAllText(filePath, text, format == OCROutputTextFormat.UTF16 ? Encoding.Unicode : new UTF8Encoding(false));
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// A Word document with one paragraph per paragraph of text and a page break between pages;
        /// with line breaks kept, the lines of a paragraph are separated by line breaks, otherwise by
        /// spaces.
        /// </summary>
        public GdPictureStatus SaveAsDOCX(IEnumerable<string> resultIds, string filePath, bool keepLineBreaks)
        {
            var pages = Pages(resultIds);
            if (pages == null)
            {
                return _status;
            }

            var body = new StringBuilder();
            for (var i = 0; i < pages.Count; i++)
            {
                foreach (var paragraph in pages[i])
                {
                    body.Append("<w:p>");
                    if (i > 0 && paragraph == pages[i][0])
                    {
                        body.Append("<w:r><w:br w:type=\"page\"/></w:r>");
                    }

                    body.Append("<w:r>");
                    body.Append(string.Join(keepLineBreaks ? "<w:br/>" : "<w:t xml:space=\"preserve\"> </w:t>",
                        paragraph.Select(l => "<w:t xml:space=\"preserve\">" + SecurityElement.Escape(l) + "</w:t>")));
                    body.Append("</w:r></w:p>");
                }
            }

            using (var zip = ZipFile.Open(filePath, ZipArchiveMode.Create))
            {
                Add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                Add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                Add(zip, "word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" + body + "</w:body></w:document>");
            }

            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus ReleaseOCRResults()
        {
            _results.Clear();
            return _status = GdPictureStatus.OK;
        }

        public void Dispose()
        {
            _results.Clear();
        }

        /// <summary>
        /// Per result: its paragraphs, each a list of lines. Null, with an error status, when an id is
        /// unknown.
        /// </summary>
        private List<List<List<string>>> Pages(IEnumerable<string> resultIds)
        {
            var pages = new List<List<List<string>>>();
            foreach (var id in resultIds)
            {
                if (id == null || !_results.TryGetValue(id, out var text))
                {
                    _status = GdPictureStatus.InvalidParameter;
                    return null;
                }

                pages.Add(text.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split('\n').Where(l => l.Trim().Length > 0).ToList())
                    .Where(p => p.Count > 0)
                    .ToList());
            }

            return pages;
        }

        private static void Add(ZipArchive zip, string name, string content)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(content);
            }
        }
    }
}
