/*
 * Barcode symbologies, marked LocalizableEnum. Autodetect is 0 and so is the default value.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum BarcodeType
    {
        Autodetect,

        Code39,

        Interleaved25,

        EAN13,

        Code128,

        EAN8,

        PDF417,

        Codabar,

        UPCE,

        Industrial25,

        IATA25,

        Matrix25,

        Code93,

        PostNet,

        UCC128,

        Patch,

        Aztec,

        DataMatrix,

        QRCode,

        UPCA,

        /// <summary>
        /// Unknown takes the implicit value 20, so the explicit MAXICODE = 21 below follows it
        /// without a gap or clash.
        /// </summary>
        Unknown,

        // Kinds the scan back end's OCR (001) also knows.
        MAXICODE = 21,

        UPC_EAN_EXTENSION = 22,

        UPC_EAN_UPC_E = 23
    }
}
