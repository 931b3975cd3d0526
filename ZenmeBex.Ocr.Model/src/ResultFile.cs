/*
 * One output file: its path, found barcodes, zone text lists keyed by string, and page count.
 */
using System;
using System.Collections.Generic;

namespace ZenmeBex.Ocr.Model
{
    public class ResultFile
    {
        public string Path { set; get; }

        public IList<Barcode> Barcodes { set; get; }

        public Dictionary<string, IList<string>> Zones { set; get; }

        public int Pages { get; set; }

        /// <summary>
        /// Empty paths throw too, as ArgumentNullException; with no parameterless constructor,
        /// every instance starts with a non-empty Path.
        /// </summary>
        public ResultFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            Path = path;
        }
    }
}
