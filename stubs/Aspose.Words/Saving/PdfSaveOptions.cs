// Stand-in for Aspose.Words: options for saving as PDF (LibreOffice's PDF export defaults).
namespace Aspose.Words.Saving
{
    public class PdfSaveOptions
    {
    }
}
