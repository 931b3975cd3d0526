/*
 * Selects an export file format with implicit values 0 to 15; these numbers must match the COM
 * type library, so inserting or reordering members changes which format a value means.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    [TypeIdentifier("12000000-0000-1056-976E-008048D53AE3", "FREngine.FileExportFormatEnum")]
    public enum FileExportFormatEnum
    {
        FEF_RTF,
        FEF_HTMLVersion10Defaults,
        FEF_HTMLUnicodeDefaults,
        FEF_XLS,
        FEF_PDF,
        FEF_TextVersion10Defaults,
        FEF_TextUnicodeDefaults,
        FEF_XML,
        FEF_DOCX,
        FEF_XLSX,
        FEF_PPTX,
        FEF_ALTO,
        FEF_EPUB,
        FEF_FB2,
        FEF_ODT,
        FEF_XPS,
    }
}
