/*
 * Describes how a scan is separated into documents: by barcode, barcode page, text or blank page.
 * Each constructor sets the mode and the data that mode needs.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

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

        public ScanSeparator(IList<Barcode> barcodes) : this(SeparateMode.ByBarcode, barcodes)
        {
            
        }

        public ScanSeparator(SeparateMode mode, IList<Barcode> barcodes)
        {
            Type = mode;
            Barcodes = barcodes;
        }

        public ScanSeparator(string text)
        {
            Type = SeparateMode.ByText;
            Text = text;
        }

        /// <summary>
        /// None and BlankPage are single shared instances, so changing their properties affects
        /// every user. None keeps the default SeparateMode value.
        /// </summary>
        public static ScanSeparator None = new ScanSeparator();
        public static ScanSeparator BlankPage = new ScanSeparator() { Type = SeparateMode.ByBlankPage };
    }
}
