/*
 * Describes how a scanned batch is split into documents: one document by default, with page-count,
 * barcode and regular-expression options.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Dto
{
    public class SeparationSettings
    {
        public SeparateMode Separation { get; set; }

        public int SeparationNumberOfPages { get; set; }

        public bool RemovePageWithBarcode { get; set; }

        public BarcodeType Barcode { get; set; }

        public string RegEx { get; set; }

        public SeparationSettings()
        {
            Separation = SeparateMode.OneDocument;
            SeparationNumberOfPages = 1;
        }
    }
}
