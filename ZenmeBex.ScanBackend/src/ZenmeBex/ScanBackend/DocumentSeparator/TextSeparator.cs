/*
 * Splits a recognized document into scan blocks where the text read from a page's text blocks
 * changes. ReadTextZone turns a page into a ScanSeparator holding that text, and Separate starts a
 * new block when a page yields text that differs from the current separator's.
 */
using System.Collections.Generic;
using System.Text;
using FREngine;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class TextSeparator : ISeparator
    {
        public List<ScanBlock> Separate(IFRDocument document)
        {
            List<ScanBlock> scanBlocks = new List<ScanBlock>();

            List<int> indices = new List<int>();
            ScanSeparator separator = ScanSeparator.None;

            for (int i = 0; i < document.Pages.Count; i++)
            {
                FRPage frPage = document.Pages[i];

                // Read texts from layout
                ScanSeparator text = ReadTextZone(frPage);
                // Pages with no text, or the same text as the current separator, stay in the
                // current block. Example: pages reading A, nothing, A, B give [0,1,2] and [3]. The
                // page that starts a block is always kept in it.
                if (text != ScanSeparator.None && separator.Text != text.Text)
                {
                    if (indices.Count > 0)
                    {
                        scanBlocks.Add(new ScanBlock(separator) {Indices = indices});
                        indices = new List<int>();
                    }

                    separator = text;
                    indices.Add(i);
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

        protected ScanSeparator ReadTextZone(IFRPage page)
        {
            var builder = new StringBuilder();

            for (int j = page.Layout.Blocks.Count, k = 0; k < j; k++)
            {
                var block = page.Layout.Blocks[k];
                if (block.Type == BlockTypeEnum.BT_Text)
                {
                    string s1 = ReadText(block.GetAsTextBlock());
                    // A block's Description, when set, is the pattern passed to
                    // StringUtils.Extract; the texts of all text blocks are appended with nothing
                    // between them.
                    string text = string.IsNullOrEmpty(block.Description) ? s1 : StringUtils.Extract(s1, block.Description, false);
                    builder.Append(text);
                }
            }

            return builder.Length > 0 ? new ScanSeparator(builder.ToString()) : ScanSeparator.None;
        }

        private string ReadText(ITextBlock textBlock)
        {
            var builder = new StringBuilder();
            for (int j = 0; j < textBlock.Text.Paragraphs.Count; j++)
            {
                if (j > 0) builder.AppendLine();
                builder.Append(textBlock.Text.Paragraphs[j].Text);
            }
            return builder.ToString();
        }
    }
}
