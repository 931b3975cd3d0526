/*
 * Models barcodes: BarcodeType lists symbologies, Barcode pairs a type with decoded text, and
 * BarcodeUtils.ListValues turns all BarcodeType values into a typed array.
 */
using System;

namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// The first 23 members count 0 to 22 implicitly, so GS1128 = 23 continues the run; inserting a
    /// member above it would give two names one value.
    /// </summary>
    public enum BarcodeType
    {
        Industrial2of5,
        Inverted2of5,
        Interleaved2of5,
        Iata2of5,
        Matrix2of5,
        Code39,
        Codabar,
        BcdMatrix,
        DataLogic2of5,
        Code128,
        CODE93,
        EAN13,
        UPCA,
        EAN8,
        UPCE,
        ADD5,
        ADD2,
        DataMatrix,
        Qr,
        MicroQr,
        Aztec,
        Pdf417,
        PatchCode,

        // Types the OCR core (017) and the scan back end (001) also read.
        GS1128 = 23,
        GS1DataBar = 24,
        GS1DataBarLimited = 25,
        GS1DataBarExpanded = 26,
        ISBN = 27,
        ISSN = 28,
        MAXICODE = 29,
        UPC_EAN_EXTENSION = 30,
        UPC_EAN = 31
    }

    public class Barcode
    {
        public BarcodeType Type { get; set; }

        public string Text { get; set; }

        public Barcode()
        {
        }

        public Barcode(BarcodeType type, string text)
        {
            Type = type;
            Text = text;
        }
    }

    public static class BarcodeUtils
    {
        /// <summary>
        /// Enum.GetValues returns values sorted by number, giving a new 32-entry array from
        /// Industrial2of5 (0) to UPC_EAN (31).
        /// </summary>
        public static BarcodeType[] ListValues()
        {
            var values = Enum.GetValues(typeof(BarcodeType));
            var res = new BarcodeType[values.Length];
            for (int i = 0, n = res.Length; i < n; ++i)
            {
                res[i] = (BarcodeType) values.GetValue(i);
            }
            return res;
        }
    }
}
