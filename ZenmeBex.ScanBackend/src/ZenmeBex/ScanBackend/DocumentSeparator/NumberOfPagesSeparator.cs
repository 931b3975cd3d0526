/*
 * Cuts a document into consecutive blocks of a fixed page count, the last one possibly shorter,
 * with no separator label.
 */
using System.Collections.Generic;
using FREngine;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class NumberOfPagesSeparator : ISeparator
    {
        private int NumberOfPages { get; set; }

        public NumberOfPagesSeparator(int numberOfPages)
        {
            NumberOfPages = numberOfPages;
        }

        public List<ScanBlock> Separate(IFRDocument document)
        {
            var scanBlocks = new List<ScanBlock>();

            // Example: 7 pages with NumberOfPages 3 give [0,1,2], [3,4,5] and [6]; the step must
            // be at least 1 for i to advance.
            for (int i = 0; i < document.Pages.Count; i += NumberOfPages)
            {
                var indices = new List<int>();
                for (int j = 0; j < NumberOfPages; j++)
                {
                    if (i + j < document.Pages.Count)
                    {
                        indices.Add(i + j);
                    }
                }
                scanBlocks.Add(new ScanBlock(ScanSeparator.None) {Indices = indices});
            }

            return scanBlocks;
        }
    }
}
