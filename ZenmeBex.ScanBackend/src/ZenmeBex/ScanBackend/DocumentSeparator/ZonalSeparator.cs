/*
 * Separates a document by recognizing only the zones flagged as separators, then hands the result
 * to a barcode or text separator. Each page's layout is saved to a temp file, replaced by the
 * separator zones, recognized and separated, then restored from the file, which is then deleted,
 * so the document ends with its original layouts. Without separator zones, the whole document is
 * returned as one block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FREngine;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    class ZonalSeparator : ZonalOcrProcessor, ISeparator
    {
        private string _temp;
        public ZonalSeparator(IEngine engine, OutputSettings output, string temp) : base(engine, output)
        {
            _temp = temp;
        }

        public List<ScanBlock> Separate(IFRDocument document)
        {
            _document = document;

            List<ScanBlock> scanBlocks = null;

            // Select only separator zones
            List<OcrZone> zones = _zones.Where(e => e.Separator).ToList();
            bool isBarcodeZone = zones.Any(e => e.Type == OcrZoneType.Barcode);
            if (zones.Count > 0)
            {
                // Add zones to given document
                int length = document.Pages.Count;
                for (int i = 0; i < length; i++)
                {
                    ILayout layout = document.Pages[i].Layout;
                    layout.SaveToFile(LayoutFile(i));
                    layout.Clean();
                    FillLayout(layout, zones);
                }

                document.Recognize(null, null);

                // If any separator zone is a barcode zone, BarcodeSeparator is used; it reads only
                // barcode blocks, so text zones then play no part in the split.
                ISeparator separator = isBarcodeZone ? (ISeparator) new BarcodeSeparator(false) : new TextSeparator();
                scanBlocks = separator.Separate(document);

                for (int i = 0; i < length; i++)
                {
                    document.Pages[i].Layout.LoadFromFile(LayoutFile(i));
                    File.Delete(LayoutFile(i));
                }
            }

            return scanBlocks ?? new OneDocument().Separate(document);
        }

        private string LayoutFile(int pageIndex)
        {
            return Path.Combine(_temp, $"page{pageIndex}.layout");
        }
    }
}
