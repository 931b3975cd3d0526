/*
 * Represents one document produced from a scan: its file and metadata paths, the barcodes found, a
 * target file name, metadata values and its own ScanReport. A block is built either from a file
 * path and name or from the separator that started it, and the private constructor gives each
 * block a fresh report.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenmeBex.ScanBackend
{
    public class ScanBlock
    {
        #region Metadata document

        public string FilePath { get; set; }

        public string MetadataPath { get; set; }

        #endregion

        #region Separate document

        public IList<Barcode> Barcodes { get; set; }

        public string OriginalFilename { get; set; }

        private string _filename;

        public string Filename
        {
            get
            {
                return _filename;
            }
            set
            {
                // Removes every character listed by Path.GetInvalidFileNameChars, so on Windows
                // "a/b:c" becomes "abc".
                _filename = Path.GetInvalidFileNameChars().Aggregate(value, (current, c) => current.Replace(c.ToString(), string.Empty));
            }
        }

        #endregion

        #region Scan document

        public string ConnectionString { get; set; }

        #endregion

        public IDictionary<string, string> Metadata { get; set; }

        public ScanReport Report { get; set; }

        /// <summary>
        /// Return metadata filename 
        /// </summary>
        public string MetadataFilename
        {
            get
            {
                // Joins the document name without its extension to the metadata file's extension,
                // e.g. "scan.pdf" and "x/meta.xml" give "scan.xml".
                return string.Format("{0}{1}", Path.GetFileNameWithoutExtension(Filename), new FileInfo(MetadataPath).Extension);
            }
        }

        public List<int> Indices { get; set; }

        private ScanBlock()
        {
            Report = new ScanReport();
        }

        public ScanBlock(string filePath, string filename) : this()
        {
            FilePath = filePath;
            Filename = filename;
            OriginalFilename = filename;
            Metadata = new Dictionary<string, string>();
        }

        public ScanBlock(ScanSeparator separator) : this()
        {
            // Barcodes are taken only from barcode-driven separators, and the list is shared with
            // the separator, not copied.
            if (separator.Type == SeparateMode.Barcode || separator.Type == SeparateMode.OneDocumentBarcode)
            {
                Barcodes = separator.Barcodes;
            }
            Metadata = new Dictionary<string, string>();
        }

        public bool HasBarcodes()
        {
            return Barcodes != null && Barcodes.Count > 0;
        }

        public void Reset()
        {
            ConnectionString = string.Empty;
            Filename = OriginalFilename;
        }

        public void AddMetadata(string name, string text)
        {
            // Appends a differing value on a new line; only a value equal to the whole stored text
            // is skipped, so "A", "B", "B" gives "A\nB\nB".
            if (Metadata.ContainsKey(name) && Metadata[name] != text)
            {
                text = Metadata[name] + "\n" + text;
            }
            Metadata[name] = text;
        }

        public void AddBarcode(string value, BarcodeType type)
        {
            // Creates the list on first use, so blocks without barcodes keep Barcodes null.
            if (Barcodes == null)
            {
                Barcodes = new List<Barcode>();
            }
            Barcodes.Add(new Barcode(value, type));
        }
    }
}
