/*
 * Puts every page of the document into a single unlabelled block; a document with no pages still
 * yields one block with no indices.
 */
using System.Collections.Generic;
using FREngine;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class OneDocument : ISeparator
    {
        public List<ScanBlock> Separate(IFRDocument document)
        {
            var indices = new List<int>();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                indices.Add(i);
            }
            return new List<ScanBlock>() {new ScanBlock(ScanSeparator.None) {Indices = indices}};
        }
    }
}
