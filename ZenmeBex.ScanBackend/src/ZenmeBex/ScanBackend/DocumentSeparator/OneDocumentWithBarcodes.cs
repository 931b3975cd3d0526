/*
 * Keeps the whole document as one block while still reading barcodes. Every page's barcodes are
 * collected into one ScanSeparator in OneDocumentBarcode mode, and barcode pages are left out of
 * the block's pages when RemoveBarcodePage is set.
 */
using System.Collections.Generic;
using FREngine;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class OneDocumentWithBarcodes : BarcodeSeparator
    {
        public OneDocumentWithBarcodes(bool removeBarcodePage, string regex) : base(removeBarcodePage, regex)
        {
        }

        public override List<ScanBlock> Separate(IFRDocument document)
        {
            var scanBlocks = new List<ScanBlock>();

            List<int> indices = new List<int>();
            List<Barcode> barcodes = new List<Barcode>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                FRPage frPage = document.Pages[i];

                // Read barcodes from layout
                ScanSeparator barcode = ParseBarcode(frPage);
                if (barcode != ScanSeparator.None)
                {
                    barcodes.AddRange(barcode.Barcodes);

                    if (!RemoveBarcodePage)
                    {
                        indices.Add(i);
                    }
                }
                else
                {
                    indices.Add(i);
                }
            }

            // One block is always returned, even when no page has a barcode or every page was
            // removed, in which case its barcode or index list is empty.
            scanBlocks.Add(new ScanBlock(new ScanSeparator(SeparateMode.OneDocumentBarcode, barcodes)) {Indices = indices});

            return scanBlocks;
        }
    }
}
