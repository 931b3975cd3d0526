using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GdPicture14;
using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Utils
{
    /// <summary>
    /// Reads the values of zones, regions of a page given like zone redactions: position and size in
    /// percent of the page. Text zones are recognised as text, barcode zones are scanned for barcodes.
    /// </summary>
    public class ZoneReader : IDisposable
    {
        private readonly GdPictureImaging _gdImaging;
        private readonly GdPictureOCR _gdOcr;
        private readonly BarcodeSettings _barcodeSettings;

        private ZoneReader(GdPictureImaging gdImaging, GdPictureOCR gdOcr, BarcodeSettings barcodeSettings)
        {
            _gdImaging = gdImaging;
            _gdOcr = gdOcr;
            _barcodeSettings = barcodeSettings;
        }

        /// <summary>
        /// Barcode zones without settings of their own use the given barcode settings.
        /// </summary>
        public static ZoneReader Create(GdPictureImaging gdImaging, string tessdataPath, string languages, BarcodeSettings barcodeSettings)
        {
            var gdOcr = new GdPictureOCR
            {
                ResourceFolder = tessdataPath,
                EnableOrientationDetection = false,
            };
            try
            {
                TextExporter.ParseLanguages(languages, gdOcr);
                return new ZoneReader(gdImaging, gdOcr, barcodeSettings);
            }
            catch
            {
                gdOcr.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The zone's values on the page: the recognised text (lines joined by spaces) or the barcodes
        /// found. With a regex, each value gives its first match and values without one are dropped.
        /// </summary>
        public IList<string> Read(GdPicturePage page, ZoneSettings zone)
        {
            var width = page.GetWidth();
            var height = page.GetHeight();
            var areaId = _gdImaging.CreateClonedGdPictureImageArea(page.ImageId,
                (int)(width * zone.CoordX / 100), (int)(height * zone.CoordY / 100),
                (int)(width * zone.SizeX / 100), (int)(height * zone.SizeY / 100));
            _gdImaging.AssertStatus("Failed to read zone " + zone.Id + ". Error: {0}");

            try
            {
                var values = zone.Type == ZoneType.Barcode ? ReadBarcodes(areaId, zone) : ReadText(areaId);
                if (string.IsNullOrEmpty(zone.Regex))
                {
                    return values.ToList();
                }

                var regex = new Regex(zone.Regex);
                return values.Select(v => regex.Match(v)).Where(m => m.Success).Select(m => m.Value).ToList();
            }
            finally
            {
                _gdImaging.ReleaseGdPictureImage(areaId);
            }
        }

        private IEnumerable<string> ReadText(int imageId)
        {
            _gdOcr.SetImage(imageId).Assert("Failed to add zone image. Error: {0}");
            var resultId = _gdOcr.RunOCR();
            _gdOcr.AssertStatus("Failed to run OCR for zone. Error: {0}");
            var text = _gdOcr.GetOCRResultText(resultId);
            _gdOcr.AssertStatus("Failed to get zone text. Error: {0}");
            _gdOcr.ReleaseOCRResults().Assert("Failed to release OCR results. Error: {0}");

            var value = string.Join(" ", text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim())).Trim();
            return value.Length == 0 ? new string[0] : new[] { value };
        }

        private IEnumerable<string> ReadBarcodes(int imageId, ZoneSettings zone)
        {
            return BarcodeReader.Create(_gdImaging, zone.BarcodeSettings ?? _barcodeSettings).ReadImage(imageId).Select(b => b.Text);
        }

        public void Dispose()
        {
            _gdOcr.ReleaseOCRResults();
            _gdOcr.Dispose();
        }
    }
}
