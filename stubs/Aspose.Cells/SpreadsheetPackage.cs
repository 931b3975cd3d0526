// Stand-in for Aspose.Cells (no Aspose type): an .xlsx/.xlsm workbook's Open XML package, edited in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Aspose.Cells
{
    /// <summary>
    /// The parts of the package (a zip) by name, in their order; the XML parts that were read are
    /// kept as documents and written back on save, every other part (a VBA project, say) is
    /// written back unchanged.
    /// </summary>
    internal class SpreadsheetPackage
    {
        public static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        public static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace PackageRelationships = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace ContentTypes = "http://schemas.openxmlformats.org/package/2006/content-types";

        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, byte[]> _parts = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, XDocument> _documents = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);

        public SpreadsheetPackage(byte[] content)
        {
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                {
                    foreach (var entry in zip.Entries)
                    {
                        using (var stream = entry.Open())
                        using (var copy = new MemoryStream())
                        {
                            stream.CopyTo(copy);
                            _names.Add(entry.FullName);
                            _parts[entry.FullName] = copy.ToArray();
                        }
                    }
                }
            }
            catch (InvalidDataException e)
            {
                // A file that is not a zip, such as a binary .xls workbook, is refused here,
                // whereas Aspose.Cells opens .xls workbooks.
                throw new NotSupportedException("The stand-in edits .xlsx/.xlsm workbooks only.", e);
            }

            WorkbookPart = Related("", "/officeDocument").FirstOrDefault()
                ?? throw new NotSupportedException("The package has no workbook part.");
        }

        public string WorkbookPart { get; }

        public XDocument Xml(string part)
        {
            XDocument document;
            if (!_documents.TryGetValue(part, out document))
            {
                byte[] bytes;
                if (!_parts.TryGetValue(part, out bytes))
                {
                    throw new InvalidDataException("The package has no part " + part + ".");
                }

                using (var stream = new MemoryStream(bytes))
                {
                    document = XDocument.Load(stream, LoadOptions.PreserveWhitespace);
                }

                _documents[part] = document;
            }

            return document;
        }

        /// <summary>
        /// The parts that the part ("" for the package) relates to with a relationship whose type
        /// ends with typeSuffix ("/worksheet"), in the relationships' order.
        /// </summary>
        public IEnumerable<string> Related(string part, string typeSuffix)
        {
            return RelationshipElements(part)
                .Where(r => ((string)r.Attribute("Type") ?? string.Empty).EndsWith(typeSuffix, StringComparison.Ordinal))
                .Select(r => Resolve(part, (string)r.Attribute("Target")))
                .ToList();
        }

        /// <summary>
        /// The part that the relationship id of the part points to.
        /// </summary>
        public string RelatedById(string part, string id)
        {
            var relationship = RelationshipElements(part).FirstOrDefault(r => (string)r.Attribute("Id") == id);
            return relationship == null ? null : Resolve(part, (string)relationship.Attribute("Target"));
        }

        /// <summary>
        /// Removes the part, the relationships to it from the part that relates to it, and its
        /// content type.
        /// </summary>
        public void Remove(string part, string relatedFrom)
        {
            if (!_parts.ContainsKey(part))
            {
                return;
            }

            _parts.Remove(part);
            _documents.Remove(part);
            _names.RemoveAll(name => string.Equals(name, part, StringComparison.OrdinalIgnoreCase));
            var rels = RelationshipsPart(relatedFrom);
            if (_parts.ContainsKey(rels))
            {
                Xml(rels).Root.Elements(PackageRelationships + "Relationship")
                    .Where(r => string.Equals(Resolve(relatedFrom, (string)r.Attribute("Target")), part, StringComparison.OrdinalIgnoreCase))
                    .Remove();
            }

            Xml("[Content_Types].xml").Root.Elements(ContentTypes + "Override")
                .Where(o => string.Equals(((string)o.Attribute("PartName") ?? string.Empty).TrimStart('/'), part, StringComparison.OrdinalIgnoreCase))
                .Remove();
        }

        public byte[] ToBytes()
        {
            using (var output = new MemoryStream())
            {
                using (var zip = new ZipArchive(output, ZipArchiveMode.Create, true))
                {
                    foreach (var name in _names)
                    {
                        var entry = zip.CreateEntry(name, CompressionLevel.Optimal);
                        using (var stream = entry.Open())
                        {
                            XDocument document;
                            if (_documents.TryGetValue(name, out document))
                            {
                                using (var writer = System.Xml.XmlWriter.Create(stream, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) }))
                                {
                                    document.Save(writer);
                                }
                            }
                            else
                            {
                                var bytes = _parts[name];
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                }

                return output.ToArray();
            }
        }

        private IEnumerable<XElement> RelationshipElements(string part)
        {
            var rels = RelationshipsPart(part);
            return _parts.ContainsKey(rels)
                ? Xml(rels).Root.Elements(PackageRelationships + "Relationship").Where(r => (string)r.Attribute("TargetMode") != "External")
                : Enumerable.Empty<XElement>();
        }

        private static string RelationshipsPart(string part)
        {
            var slash = part.LastIndexOf('/');
            return slash < 0 ? "_rels/" + part + ".rels" : part.Substring(0, slash) + "/_rels/" + part.Substring(slash + 1) + ".rels";
        }

        private static string Resolve(string source, string target)
        {
            if (target.StartsWith("/", StringComparison.Ordinal))
            {
                return target.TrimStart('/');
            }

            var slash = source.LastIndexOf('/');
            var segments = new List<string>(slash < 0 ? new string[0] : source.Substring(0, slash).Split('/'));
            foreach (var segment in target.Split('/'))
            {
                if (segment == "..")
                {
                    if (segments.Count > 0)
                    {
                        segments.RemoveAt(segments.Count - 1);
                    }
                }
                else if (segment != "." && segment.Length > 0)
                {
                    segments.Add(segment);
                }
            }

            return string.Join("/", segments);
        }
    }
}
