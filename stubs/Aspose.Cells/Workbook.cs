// Stand-in for Aspose.Cells: a spreadsheet, converted by LibreOffice (Calc).
using System.IO;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly byte[] _content;

        public Workbook(Stream stream)
        {
            using (var content = new MemoryStream())
            {
                stream.CopyTo(content);
                _content = content.ToArray();
            }
        }

        /// <summary>
        /// Writes every sheet to the file (LibreOffice tells the workbook's format from its content).
        /// </summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            File.WriteAllBytes(fileName, Tools.ConvertWithLibreOffice(_content, "workbook", null, "pdf:calc_pdf_Export"));
        }
    }
}
