// Stand-in for Aspose.Cells: the formats a workbook can be saved as.
namespace Aspose.Cells
{
    public enum SaveFormat
    {
        Pdf
    }
}
