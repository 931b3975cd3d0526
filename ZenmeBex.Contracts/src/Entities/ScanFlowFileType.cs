/*
 * Kinds of files a scan flow keeps for PDF signatures and watermarks.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum ScanFlowFileType
    {
        PdfSignatureCertificateFile,
        PdfSignatureImageFile,
        PdfWatermarkImageFile
    }
}
