/*
 * Describes what ended a scanned document: a barcode list, a zone text or a blank page. Shared
 * instances cover the cases that need no data.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
    public class ScanSeparator
    {        
        public SeparateMode Type { get; set; }

        public IList<Barcode> Barcodes { get; set; }

        public string Text { get; set; }

        public ScanSeparator()
        {

        }

        public ScanSeparator(IList<Barcode> barcodes) : this(SeparateMode.Barcode, barcodes)
        {

        }

        public ScanSeparator(SeparateMode mode, IList<Barcode> barcodes)
        {
            Type = mode;
            Barcodes = barcodes;
        }

        public ScanSeparator(string text)
        {
            Type = SeparateMode.Zone;
            Text = text;
        }

        /// <summary>
        /// Static shared instances, so changing a property on None or BlankPage affects every user.
        /// </summary>
        public static ScanSeparator None = new ScanSeparator();

        public static ScanSeparator BlankPage = new ScanSeparator { Type = SeparateMode.BlankPage };
    }
}
