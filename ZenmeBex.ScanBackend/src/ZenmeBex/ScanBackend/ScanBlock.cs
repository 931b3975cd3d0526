/*
 * Describes one output document built from a scan: its file paths, a sanitized file name, the page
 * indices it covers, its metadata, its barcodes and its own ScanReport. Zone reading adds metadata
 * and barcodes to it. Reset restores the name the constructor received.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend
{
    public class ScanBlock
    {
        
        private string _filename;

        public string FilePath { get; set; }

        public string MetadataPath { get; set; }

        public IList<Barcode> Barcodes { get; set; }

        public string OriginalFilename { get; set; }

        public string Filename
        {
            get { return _filename; }
            set
            {
                // Each invalid file-name character is removed, so on Windows a:b/c.pdf becomes
                // abc.pdf. A null value throws NullReferenceException.
                _filename = Path.GetInvalidFileNameChars().Aggregate(value, (current, c) => current.Replace(c.ToString(), string.Empty));
            }
        }

        public string ConnectionString { get; set; }

        public IDictionary<string, string> Metadata { get; set; }

        public ScanReport Report { get; set; }


        public string MetadataFilename
        {
            // Takes the name part of Filename and the extension of MetadataPath, so invoice.pdf
            // with a path ending in .json gives invoice.json. MetadataPath must be set first.
            get { return string.Format("{0}{1}", Path.GetFileNameWithoutExtension(Filename), (new FileInfo(MetadataPath)).Extension); }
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

        public ScanBlock(ScanSeparator separator): this()
        {
            if (separator.Type == SeparateMode.ByBarcode || separator.Type == SeparateMode.ByBarcodePage)
            {
                // The separator's list reference is kept rather than copied, so AddBarcode also
                // extends that same list.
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
            if (Metadata.ContainsKey(name))
                text = Metadata[name] + "\n" + text;
            Metadata[name] = text;
        }

        public void AddBarcode(string value, BarcodeType type)
        {
            if(Barcodes == null)
                Barcodes = new List<Barcode>();
            Barcodes.Add(new Barcode(value, type));
        }
    }
}
