// Stand-in for GdPicture14: GdPictureImaging's barcode readers, handed on to ZXing.Net.
using System.Collections.Generic;
using System.Linq;
using ZXing;
using ZXing.Common;

namespace GdPicture14
{
    public partial class GdPictureImaging
    {
        private const Barcode1DReaderType AllOneD = (Barcode1DReaderType)((1 << 17) - 1);

        private readonly List<(Barcode1DReaderType Type, string Value)> _oneD = new List<(Barcode1DReaderType, string)>();
        private readonly List<string> _dataMatrix = new List<string>();
        private readonly List<string> _qr = new List<string>();
        private readonly List<string> _microQr = new List<string>();
        private readonly List<string> _aztec = new List<string>();
        private readonly List<string> _pdf417 = new List<string>();

        public GdPictureStatus Barcode1DReaderDoScan(int imageId, Barcode1DReaderScanMode scanMode)
        {
            return Barcode1DReaderDoScan(imageId, scanMode, AllOneD, false, 0);
        }

        /// <summary>
        /// Finds the 1D barcodes of the given kinds. The last two arguments are not used here.
        /// </summary>
        public GdPictureStatus Barcode1DReaderDoScan(int imageId, Barcode1DReaderScanMode scanMode, Barcode1DReaderType types, bool option, int optionValue)
        {
            var formats = new List<BarcodeFormat>();
            void Ask(Barcode1DReaderType type, BarcodeFormat format)
            {
                if ((types & type) != 0 && !formats.Contains(format))
                {
                    formats.Add(format);
                }
            }

            Ask(Barcode1DReaderType.Code128, BarcodeFormat.CODE_128);
            Ask(Barcode1DReaderType.GS1128, BarcodeFormat.CODE_128);
            Ask(Barcode1DReaderType.Code93, BarcodeFormat.CODE_93);
            Ask(Barcode1DReaderType.Code39, BarcodeFormat.CODE_39);
            Ask(Barcode1DReaderType.ITF, BarcodeFormat.ITF);
            Ask(Barcode1DReaderType.EAN13, BarcodeFormat.EAN_13);
            Ask(Barcode1DReaderType.ISBN, BarcodeFormat.EAN_13);
            Ask(Barcode1DReaderType.ISSN, BarcodeFormat.EAN_13);
            Ask(Barcode1DReaderType.EAN8, BarcodeFormat.EAN_8);
            Ask(Barcode1DReaderType.UPCA, BarcodeFormat.UPC_A);
            Ask(Barcode1DReaderType.UPCE, BarcodeFormat.UPC_E);
            Ask(Barcode1DReaderType.CodaBar, BarcodeFormat.CODABAR);
            Ask(Barcode1DReaderType.GS1DataBar, BarcodeFormat.RSS_14);
            Ask(Barcode1DReaderType.GS1DataBarExpanded, BarcodeFormat.RSS_EXPANDED);

            _oneD.Clear();
            if (formats.Count == 0)
            {
                return _status = GdPictureStatus.OK;
            }

            var results = Decode(imageId, scanMode == Barcode1DReaderScanMode.BestQuality, formats);
            if (results == null)
            {
                return _status;
            }

            foreach (var result in results)
            {
                var type = OneDType(result);
                if ((types & type) == 0)
                {
                    // An ISBN, ISSN or GS1-128 code is still an EAN-13 or Code 128 code.
                    type = type == Barcode1DReaderType.GS1128 ? Barcode1DReaderType.Code128
                        : type == Barcode1DReaderType.ISBN || type == Barcode1DReaderType.ISSN ? Barcode1DReaderType.EAN13
                        : type;
                }

                if ((types & type) != 0)
                {
                    _oneD.Add((type, result.Text));
                }
            }

            return _status;
        }

        public int Barcode1DReaderGetBarcodeCount()
        {
            return _oneD.Count;
        }

        /// <summary>
        /// Index from 1.
        /// </summary>
        public Barcode1DReaderType Barcode1DReaderGetBarcodeType(int index)
        {
            return _oneD[index - 1].Type;
        }

        public string Barcode1DReaderGetBarcodeValue(int index)
        {
            return _oneD[index - 1].Value;
        }

        public void Barcode1DReaderClear()
        {
            _oneD.Clear();
        }

        public GdPictureStatus BarcodeDataMatrixReaderDoScan(int imageId, BarcodeDataMatrixReaderScanMode scanMode)
        {
            return Scan(imageId, scanMode == BarcodeDataMatrixReaderScanMode.BestQuality, BarcodeFormat.DATA_MATRIX, _dataMatrix);
        }

        public int BarcodeDataMatrixReaderGetBarcodeCount()
        {
            return _dataMatrix.Count;
        }

        public string BarcodeDataMatrixReaderGetBarcodeValue(int index)
        {
            return _dataMatrix[index - 1];
        }

        public void BarcodeDataMatrixReaderClear()
        {
            _dataMatrix.Clear();
        }

        public GdPictureStatus BarcodeQRReaderDoScan(int imageId, BarcodeQRReaderScanMode scanMode)
        {
            return Scan(imageId, scanMode == BarcodeQRReaderScanMode.BestQuality, BarcodeFormat.QR_CODE, _qr);
        }

        public int BarcodeQRReaderGetBarcodeCount()
        {
            return _qr.Count;
        }

        public string BarcodeQRReaderGetBarcodeValue(int index)
        {
            return _qr[index - 1];
        }

        public void BarcodeQRReaderClear()
        {
            _qr.Clear();
        }

        /// <summary>
        /// ZXing.Net has no Micro QR reader: the scan finds none.
        /// </summary>
        public GdPictureStatus BarcodeMicroQRReaderDoScan(int imageId, BarcodeQRReaderScanMode scanMode)
        {
            _microQr.Clear();
            Find(imageId);
            return _status;
        }

        public int BarcodeMicroQRReaderGetBarcodeCount()
        {
            return _microQr.Count;
        }

        public string BarcodeMicroQRReaderGetBarcodeValue(int index)
        {
            return _microQr[index - 1];
        }

        public void BarcodeMicroQRReaderClear()
        {
            _microQr.Clear();
        }

        public GdPictureStatus BarcodeAztecReaderDoScan(int imageId, BarcodeAztecReaderScanMode scanMode)
        {
            return Scan(imageId, scanMode == BarcodeAztecReaderScanMode.BestQuality, BarcodeFormat.AZTEC, _aztec);
        }

        public int BarcodeAztecReaderGetBarcodeCount()
        {
            return _aztec.Count;
        }

        public string BarcodeAztecReaderGetBarcodeValue(int index)
        {
            return _aztec[index - 1];
        }

        public void BarcodeAztecReaderClear()
        {
            _aztec.Clear();
        }

        public GdPictureStatus BarcodePDF417ReaderDoScan(int imageId, BarcodePDF417ReaderScanMode scanMode)
        {
            return Scan(imageId, scanMode == BarcodePDF417ReaderScanMode.BestQuality, BarcodeFormat.PDF_417, _pdf417);
        }

        public int BarcodePDF417ReaderGetBarcodeCount()
        {
            return _pdf417.Count;
        }

        public string BarcodePDF417ReaderGetBarcodeValue(int index)
        {
            return _pdf417[index - 1];
        }

        public void BarcodePDF417ReaderClear()
        {
            _pdf417.Clear();
        }

        /// <summary>
        /// ZXing.Net has no patch code reader: the scan finds none.
        /// </summary>
        public GdPictureStatus PatchCodeReaderDoScan(int imageId)
        {
            Find(imageId);
            return _status;
        }

        public int PatchCodeReaderGetCodeCount()
        {
            return 0;
        }

        public PatchCodeType PatchCodeReaderGetCodeType(int index)
        {
            // Throws for every index here, because the count is always 0, whereas GdPicture
            // returns the type of the patch code found at that index.
            throw new System.ArgumentOutOfRangeException(nameof(index));
        }

        public void PatchCodeReaderClear()
        {
        }

        private GdPictureStatus Scan(int imageId, bool tryHarder, BarcodeFormat format, List<string> found)
        {
            found.Clear();
            var results = Decode(imageId, tryHarder, new List<BarcodeFormat> { format });
            if (results != null)
            {
                found.AddRange(results.Select(r => r.Text));
            }

            return _status;
        }

        /// <summary>
        /// Every barcode of the given formats on the image; null (with an error status) for an unknown
        /// image.
        /// </summary>
        private IEnumerable<Result> Decode(int imageId, bool tryHarder, IList<BarcodeFormat> formats)
        {
            var bitmap = Find(imageId);
            if (bitmap == null)
            {
                return null;
            }

            // ZXing's quicker search looks at the middle rows only, so it is not used; BestQuality also
            // tries the image turned.
            var reader = new BarcodeReader
            {
                AutoRotate = tryHarder,
                Options = new DecodingOptions { TryHarder = true, PossibleFormats = formats }
            };
            // Which codes come back, and in what order, depends on ZXing.Net's decoders here, so
            // the results can differ from what GdPicture's own reader finds on the same image.
            return reader.DecodeMultiple(bitmap) ?? new Result[0];
        }

        /// <summary>
        /// EAN-13 codes starting 978 or 979 are ISBN, starting 977 ISSN; Code 128 that starts with FNC1
        /// (symbology identifier ]C1) is GS1-128.
        /// </summary>
        private static Barcode1DReaderType OneDType(Result result)
        {
            switch (result.BarcodeFormat)
            {
                case BarcodeFormat.CODE_128:
                    return result.ResultMetadata != null
                        && result.ResultMetadata.TryGetValue(ResultMetadataType.SYMBOLOGY_IDENTIFIER, out var symbology)
                        && "]C1".Equals(symbology)
                        ? Barcode1DReaderType.GS1128
                        : Barcode1DReaderType.Code128;
                case BarcodeFormat.CODE_93: return Barcode1DReaderType.Code93;
                case BarcodeFormat.CODE_39: return Barcode1DReaderType.Code39;
                case BarcodeFormat.ITF: return Barcode1DReaderType.ITF;
                case BarcodeFormat.EAN_13:
                    if (result.Text.StartsWith("978") || result.Text.StartsWith("979"))
                    {
                        return Barcode1DReaderType.ISBN;
                    }

                    return result.Text.StartsWith("977") ? Barcode1DReaderType.ISSN : Barcode1DReaderType.EAN13;
                case BarcodeFormat.EAN_8: return Barcode1DReaderType.EAN8;
                case BarcodeFormat.UPC_A: return Barcode1DReaderType.UPCA;
                case BarcodeFormat.UPC_E: return Barcode1DReaderType.UPCE;
                case BarcodeFormat.CODABAR: return Barcode1DReaderType.CodaBar;
                case BarcodeFormat.RSS_14: return Barcode1DReaderType.GS1DataBar;
                case BarcodeFormat.RSS_EXPANDED: return Barcode1DReaderType.GS1DataBarExpanded;
                default: return Barcode1DReaderType.None;
            }
        }
    }
}
