/*
 * Splits a document into scan blocks at pages the recognition engine itself reports as empty,
 * rather than reading the layout. Both detection parameter objects are built once and reused for
 * every page. Blank pages are dropped, and each run of non-blank pages becomes a block tagged
 * ScanSeparator.BlankPage.
 */
using System.Collections.Generic;
using FREngine;


namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class BlankPageSeparator2 : ISeparator
    {
        private IEngine Engine { get; set; }

        public BlankPageSeparator2(IEngine engine)
        {
            Engine = engine;
        }

        public List<ScanBlock> Separate(IFRDocument document)
        {

            var scanBlocks = new List<ScanBlock>();

            // Create params for empty page detection
            var eodParam = Engine.CreateObjectsExtractionParams();
            {
                // Garbage and texture removal are switched on, so both are removed before content
                // is looked for.
                eodParam.RemoveGarbage = true;
                eodParam.RemoveTexture = true;
            }

            // Create parameters of finding contents
            EmptyPageDetectionParams emptyPageDetectionParams = Engine.CreateEmptyPageDetectionParams();
            {
                // Barcodes count as content, and detection uses a margin of 20 on each side.
                emptyPageDetectionParams.NeedCheckBarcodes = true;
                emptyPageDetectionParams.UseMargins = true;
                emptyPageDetectionParams.LeftMargin = 20;
                emptyPageDetectionParams.RightMargin = 20;
                emptyPageDetectionParams.TopMargin = 20;
                emptyPageDetectionParams.BottomMargin = 20;
            }

            List<int> indices = new List<int>();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                // Brightness is equalized on every page's image, blank or not, before the empty
                // check.
                document.Pages[i].ImageDocument.EqualizeBrightness(true);

                // Check empty page
                if (document.Pages[i].IsEmpty(eodParam, null, emptyPageDetectionParams))
                {
                    if (indices.Count > 0)
                    {
                        // Save document
                        scanBlocks.Add(new ScanBlock(ScanSeparator.BlankPage) { Indices = indices });
                        indices = new List<int>();
                    }
                }
                else
                {
                    indices.Add(i);
                }
            }

            // The trailing run is closed here because no blank page follows it.
            if (indices.Count > 0)
            {
                scanBlocks.Add(new ScanBlock(ScanSeparator.BlankPage) {Indices = indices});
            }

            return scanBlocks;
        }
    }
}
