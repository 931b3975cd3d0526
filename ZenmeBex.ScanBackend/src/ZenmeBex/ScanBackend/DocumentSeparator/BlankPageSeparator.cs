/*
 * Splits a recognized document into scan blocks at blank pages, judging blankness from the
 * existing layout: a page is blank when none of its blocks yields text. Blank pages are dropped,
 * and each run of non-blank pages becomes one block tagged ScanSeparator.BlankPage.
 */
using System.Text;
using FREngine;
using NLog;
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class BlankPageSeparator : ISeparator
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        private bool IsBlankBage(IFRPage page)
        {
            bool blank=true;
            for (int k = 0; k < page.Layout.Blocks.Count; k++)
            {
                IBlock block = page.Layout.Blocks[k];
                // Non-text blocks map to a fixed non-empty string, so a page with a picture or
                // barcode block is never blank; a page with no blocks, or only empty text blocks,
                // is blank.
                string result = block.Type == BlockTypeEnum.BT_Text ? ReadText(block.GetAsTextBlock()) : "x";

                if (!string.IsNullOrEmpty(result))
                {
                    _log.Trace("Found block of type {0} '{1}' on page ", block.Type, result);
                    blank = false;
                    // Pushing k to the count ends the loop at the first block with content.
                    k = page.Layout.Blocks.Count;
                }
            }

            return blank;
        }

        private string ReadText(ITextBlock textBlock)
        {
            var builder = new StringBuilder();
            for (int j = 0; j < textBlock.Text.Paragraphs.Count; j++)
            {
                if (j > 0)
                    builder.AppendLine();
                builder.Append(textBlock.Text.Paragraphs[j].Text);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Example: pages N,B,N,N,B,B,N (B blank) give [0], [2,3] and [6]; leading or repeated
        /// blank pages add no empty block.
        /// </summary>
        public List<ScanBlock> Separate(IFRDocument document)
        {


            var scanBlocks = new List<ScanBlock>();

            List<int> indices = new List<int>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                FRPage frPage = document.Pages[i];
                _log.Trace("Looking for empty page #{0}", i);
                if (IsBlankBage(frPage))
                {
                    if (indices.Count > 0)
                    {
                        // Save document
                        scanBlocks.Add(new ScanBlock(ScanSeparator.BlankPage) {Indices = indices});
                        indices = new List<int>();
                    }
                }
                else
                {
                    indices.Add(i);
                }
            }

            if (indices.Count > 0)
            {
                scanBlocks.Add(new ScanBlock(ScanSeparator.BlankPage) {Indices = indices});
            }

            return scanBlocks;
        }
    }
}
