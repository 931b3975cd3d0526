/*
 * Lists barcode symbologies as an embedded COM enumeration, matched to the type library by its
 * TypeIdentifier scope and name.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    [TypeIdentifier("12000000-0000-1056-976E-008048D53AE3", "FREngine.BarcodeTypeEnum")]
    public enum BarcodeTypeEnum
    {
        BT_Unknown = 0,
        BT_Code39 = 1,
        BT_Interleaved25 = 2,
        BT_EAN13 = 4,
        BT_Code128 = 8,
        BT_EAN8 = 16,
        BT_PDF417 = 32,
        BT_Codabar = 64,
        BT_UPCE = 128,
        BT_Industrial25 = 256,
        BT_IATA25 = 512,
        BT_Matrix25 = 1024,
        BT_Code93 = 2048,
        BT_PostNet = 4096,
        BT_UCC128 = 8192,
        BT_Patch = 16384,
        BT_Aztec = 32768,
        BT_DataMatrix = 65536,
        BT_QRCode = 131072,
        BT_UPCA = 262144,
        BT_MaxiCode = 524288,
        BT_Code32 = 1048576,
        BT_FullAscii = 2097152,
        BT_IntelligentMail = 4194304,
        /// <summary>
        /// Every other nonzero member is a distinct power of two from 1 to 4194304 (2^22), and
        /// 8388607 is 2^23 - 1, so it has all of those bits set at once.
        /// </summary>
        BT_Autodetect = 8388607,
    }
}
