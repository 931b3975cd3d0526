/*
 * Reads configured zones from scanned pages with the FREngine OCR engine and stores the results on
 * each ScanBlock as metadata, barcodes and zone reports. Zone definitions come from JSON in the
 * output settings. Process first adds a text or barcode block for each matching zone to the layout
 * of every page of every part. It then runs recognition once and walks the blocks again to read
 * what they hold. Each zone's filter reaches the reading step in the block's Description. Any
 * exception ends processing and is only logged, so parts keep the results added before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FREngine;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using BarcodeType = ZenmeBex.Contracts.Entities.BarcodeType;

namespace ZenmeBex.ScanBackend
{
    /// <summary>
    /// Copies a layout's width and height so they can be passed to zones.
    /// </summary>
    class LayoutSize
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public LayoutSize(ILayout layout)
        {
            Width = layout.Width;
            Height = layout.Height;
        }
    }

    class ZonalOcrProcessor
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly IEngine _engine;
        protected IFRDocument _document;
        protected readonly IList<OcrZone> _zones;
        private readonly OutputSettings _output;

        public IList<ScanBlock> Parts;
        
        public ZonalOcrProcessor(IEngine engine, OutputSettings output)
        {
            _engine = engine;
            _output = output;
            // Parsed once, so null or malformed Zones JSON throws from the constructor instead of
            // being logged by Process.
            _zones = JsonConvert.DeserializeObject<IList<OcrZone>>(output.Zones);
        }

        public void Process(IFRDocument document, IList<ScanBlock> parts)
        {
            _document = document;
            Parts = parts;
            try
            {
                // Order matters: ReadZones finds results only after PrepareZones has added the
                // blocks and run recognition.
                PrepareZones();
                ReadZones();
            }
            catch (Exception ex)
            {
                _log.Error("Error during OCR Zonal processing: {0}. {1} ", ex.Message, ex);
            }
        }

        protected void FillLayout(ILayout layout, IList<OcrZone> pageZones)
        {
            foreach (var zone in pageZones)
            {
                var size = new LayoutSize(layout);
                zone.SetLayout(size.Width, size.Height);
                AddZone(zone, layout);
            }
        }

        private void PrepareZones() 
        {
            foreach (var part in Parts)
            {
                for (int pageIndex = 0; pageIndex < part.Indices.Count; pageIndex++)
                {
                    var layout = _document.Pages[part.Indices[pageIndex]].Layout;
                    layout.Clean();
                    // Zone pages count from 1 within a part, and 0 matches every page. A negative
                    // value counts from the end: with 5 pages, Page -1 gives 5 + (-1) = 4, the
                    // last 0-based index, and Page -2 gives index 3.
                    var currentPageZones = _zones.Where(e => e.Page == pageIndex + 1 || e.Page == 0 || part.Indices.Count + e.Page == pageIndex).ToList();
                    if (currentPageZones.Any())
                    {
                        FillLayout(layout, currentPageZones);
                    }
                }
            }
            // Recognition runs once for the whole document, after the layouts of all parts are
            // filled.
            _document.Recognize(null, null);
            
        }

        private void AddZone(OcrZone zone, ILayout layout)
        {
            var region = _engine.CreateRegion();
            region.AddRect(zone.X1, zone.Y1, zone.X2, zone.Y2);

            var blockType = AbbyyOcrBlockType(zone.Type);

            var block = layout.Blocks.AddNew(blockType, region, -1);
            if (blockType == BlockTypeEnum.BT_Text)
            {
                var textBlock = block.GetAsTextBlock();
                // The language is set only when one is configured; otherwise the block's
                // recognizer language is left untouched.
                if (!string.IsNullOrEmpty(_output.OcrLanguage))
                {
                    textBlock.RecognizerParams.SetPredefinedTextLanguage(_output.OcrLanguage);
                }

                if (zone.Type == OcrZoneType.Handprinted)
                {
                    textBlock.RecognizerParams.TextTypes = 16;
                    textBlock.RecognizerParams.WritingStyle = WritingStyleEnum.WS_Auto;
                    FieldMarkingTypeEnum type;
                    // The marking type name is built as FMT_ plus HandprintedType. A name with no
                    // matching enum member falls back to FMT_SimpleText.
                    if (!Enum.TryParse(string.Format("FMT_{0}",zone.HandprintedType), out type))
                        type = FieldMarkingTypeEnum.FMT_SimpleText;
                    textBlock.RecognizerParams.FieldMarkingType = type;
                }
            }
            // Name labels the results in ReadZones, and Description carries the zone filter that
            // ReadText and the barcode branch apply after recognition.
            block.Name = zone.Name;
            block.Description = zone.Filter;
        }

        private void ReadZones()
        {
            foreach (var part in Parts)
            {
                for (int i = 0; i < part.Indices.Count; i++)
                {
                    var page = _document.Pages[part.Indices[i]];
                    var zonesCount = page.Layout.Blocks.Count;
                    for (int j = 0; j < zonesCount; j++)
                    {
                        var zone = page.Layout.Blocks[j];

                        switch (zone.Type)
                        {
                            case BlockTypeEnum.BT_Text:
                                var text = ReadText(zone.GetAsTextBlock());
                                _log.Trace("Text #{0}.{1}: ({2}: {3})", part.Indices[i], j, zone.Name, text);
                                // A zone name seen on several pages of one part adds lines to the
                                // same metadata entry through AddMetadata. An empty read still
                                // adds the entry and is reported as a Warning.
                                part.AddMetadata(zone.Name, text);
                                part.Report.AddZoneReport(zone.Name, string.IsNullOrEmpty(text) ? ReportStatus.Warning : ReportStatus.Ok, text);
                                break;
                            case BlockTypeEnum.BT_Barcode:
                                var barcode = zone.GetAsBarcodeBlock();
                                if (barcode.BarcodeType != FREngine.BarcodeTypeEnum.BT_Unknown)
                                {
                                    _log.Trace("Barcode #{0}.{1}: ({2}: {3})", part.Indices[i], j, zone.Name, barcode.Text);
                                    // Without a filter the raw text is the value; with one,
                                    // StringUtils.Extract applies the zone filter carried in
                                    // Description.
                                    var value = string.IsNullOrEmpty(zone.Description)
                                        ? barcode.Text
                                        : StringUtils.Extract(barcode.Text, zone.Description);
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        BarcodeType type;
                                        // Dropping the first three characters strips the BT_
                                        // prefix of the engine's enum name. So BT_X maps to
                                        // BarcodeType X when such a member exists, and to Unknown
                                        // otherwise.
                                        if (!Enum.TryParse(barcode.BarcodeType.ToString().Substring(3), out type))
                                            type = BarcodeType.Unknown;
                                        // The full barcode text is kept on the block, while
                                        // metadata and the zone report get the filtered value.
                                        part.AddBarcode(barcode.Text, type);
                                        part.AddMetadata(zone.Name, value);
                                        part.Report.AddZoneReport(zone.Name, ReportStatus.Ok, value);
                                    }
                                    else
                                        part.Report.AddZoneReport(zone.Name, ReportStatus.Warning, string.Format("Barcode {0} didn't match pattern", zone.Name));
                                }
                                else
                                    part.Report.AddZoneReport(zone.Name, ReportStatus.Warning, string.Format("Unrecognized barcode {0}", zone.Name));
                                break;
                            default:
                                part.Report.AddZoneReport(zone.Name, ReportStatus.Warning, string.Format("Unrecognized zone {0}: {1}", zone.Name, zone.Type));
                                break;
                        }
                    }
                }
            }
        }

        private string ReadText(ITextBlock textBlock)
        {
            var sb = new StringBuilder();
            for (int k = 0; k < textBlock.Text.Paragraphs.Count; k++)
            {
                if (k > 0)
                {
                    // Paragraphs are joined with line breaks and there is none before the first,
                    // so paragraphs a, b, c give a, newline, b, newline, c.
                    sb.AppendLine();
                }
                sb.Append(textBlock.Text.Paragraphs[k].Text);
            }

            // The filter stored in Description is applied to the joined text, not to each
            // paragraph.
            return string.IsNullOrEmpty(textBlock.Description)
                ? sb.ToString()
                : StringUtils.Extract(sb.ToString(), textBlock.Description);
        }

        private BlockTypeEnum AbbyyOcrBlockType(OcrZoneType type)
        {
            // Handprinted zones are text blocks too; AddZone tells them apart by the zone type,
            // not by the block type.
            switch (type)
            {
                case OcrZoneType.Barcode: return BlockTypeEnum.BT_Barcode;
                case OcrZoneType.Handprinted: return BlockTypeEnum.BT_Text;
                default: return BlockTypeEnum.BT_Text;
            }
        }
    }
}
