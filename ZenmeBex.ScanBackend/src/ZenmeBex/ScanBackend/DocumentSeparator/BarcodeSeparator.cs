/*
 * Splits a recognized document into scan blocks at pages whose layout contains barcode blocks, and
 * labels each block with the barcodes that started it. ParseBarcode reads one page's barcodes into
 * a ScanSeparator, and Separate walks the pages, closing the current block whenever a barcode page
 * appears. A pattern from the constructor, or a block's own Description, narrows each barcode's
 * text through StringUtils.Extract.
 */
using System.Collections.Generic;
using FREngine;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class BarcodeSeparator : ISeparator
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        protected bool RemoveBarcodePage { get; private set; }
        protected string Regex { get; private set; }

        public BarcodeSeparator(bool removeBarcodePage, string regex = null)
        {
            RemoveBarcodePage = removeBarcodePage;
            Regex = regex;
        }

        /// <summary>
        /// Returns ScanSeparator.None when no barcode on the page has both a known type and
        /// non-empty text after extraction.
        /// </summary>
        protected ScanSeparator ParseBarcode(IFRPage page)
        {
            IList<Barcode> barcodes = new List<Barcode>();
            for (int w = page.Layout.Blocks.Count, q = 0; q < w; q++)
            {
                IBlock block = page.Layout.Blocks[q];
                if (block.Type == BlockTypeEnum.BT_Barcode)
                {
                    IBarcodeBlock barcodeBlock = block.GetAsBarcodeBlock();

                    BarcodeType barcodeType;
                    // The engine's type name, minus its first three characters, is parsed as a
                    // BarcodeType name; a failed parse counts as Unknown, and that barcode is only
                    // logged.
                    if (!System.Enum.TryParse(barcodeBlock.BarcodeType.ToString().Substring(3), out barcodeType))
                    {
                        barcodeType = BarcodeType.Unknown;
                    }

                    if (barcodeType != BarcodeType.Unknown)
                    {
                        _log.Debug("Found barcode {0} of type {1}", barcodeBlock.Text, barcodeType);

                        // A block's Description overrides the constructor pattern; with neither,
                        // the raw text is used.
                        string regex = string.IsNullOrEmpty(block.Description) ? Regex : block.Description;
                        string text = string.IsNullOrEmpty(regex) ? barcodeBlock.Text : StringUtils.Extract(barcodeBlock.Text, regex, false);
                        if (!string.IsNullOrEmpty(text))
                        {
                            barcodes.Add(new Barcode(text, barcodeType));
                        }
                    }
                    else
                    {
                        _log.Warn("Unknown barcode type with value {0}.", barcodeBlock.Text);
                    }
                }
            }

            return barcodes.Count > 0 ? new ScanSeparator(barcodes) : ScanSeparator.None;
        }

        /// <summary>
        /// Example: barcodes on pages 0 and 3 of five pages give [0,1,2] and [3,4], or [1,2] and
        /// [4] when barcode pages are removed. Pages before the first barcode form a block under
        /// ScanSeparator.None. With removal on, two barcode pages in a row yield no block for the
        /// first, and only the later barcodes label what follows.
        /// </summary>
        public virtual List<ScanBlock> Separate(IFRDocument document)
        {
            List<ScanBlock> scanBlocks = new List<ScanBlock>();

            List<int> indices = new List<int>();
            ScanSeparator separator = ScanSeparator.None;

            for (int i = 0; i < document.Pages.Count; i++)
            {
                FRPage frPage = document.Pages[i];

                // Read barcodes from layout
                ScanSeparator barcode = ParseBarcode(frPage);
                if (barcode != ScanSeparator.None)
                {
                    if (indices.Count > 0)
                    {
                        scanBlocks.Add(new ScanBlock(separator) {Indices = indices});
                        indices = new List<int>();
                    }

                    separator = barcode;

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

            if (indices.Count > 0)
            {
                scanBlocks.Add(new ScanBlock(separator) {Indices = indices});
            }

            return scanBlocks;
        }
    }
}
