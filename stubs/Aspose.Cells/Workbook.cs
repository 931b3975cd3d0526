// Stand-in for Aspose.Cells: a spreadsheet, converted by LibreOffice (Calc); an .xlsx/.xlsm one can be edited and saved.
using System.IO;
using System.Linq;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly byte[] _content;
        private SpreadsheetPackage _package;
        private WorksheetCollection _worksheets;

        public Workbook(Stream stream)
        {
            using (var content = new MemoryStream())
            {
                stream.CopyTo(content);
                _content = content.ToArray();
            }
        }

        /// <summary>
        /// Opens the workbook file.
        /// </summary>
        public Workbook(string file)
        {
            _content = File.ReadAllBytes(file);
        }

        /// <summary>
        /// The sheets of an .xlsx/.xlsm workbook (Office Open XML; other formats are not supported).
        /// </summary>
        public WorksheetCollection Worksheets
        {
            get
            {
                if (_worksheets == null)
                {
                    _package = new SpreadsheetPackage(_content);
                    _worksheets = new WorksheetCollection(_package);
                }

                return _worksheets;
            }
        }

        /// <summary>
        /// Writes every sheet to the file (LibreOffice tells the workbook's format from its content).
        /// </summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            File.WriteAllBytes(fileName, Tools.ConvertWithLibreOffice(Content(), "workbook", null, "pdf:calc_pdf_Export"));
        }

        /// <summary>
        /// Writes the workbook, with its changes, as the Open XML package it is (.xlsx, .xlsm, .xltx
        /// or .xltm: the package keeps the content types it was opened with, a VBA project too).
        /// </summary>
        public void Save(string fileName)
        {
            var extension = (Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant();
            if (!new[] { ".xlsx", ".xlsm", ".xltx", ".xltm" }.Contains(extension))
            {
                throw new System.NotSupportedException("The stand-in saves workbooks as .xlsx/.xlsm only (or to PDF through Save(fileName, SaveFormat)).");
            }

            File.WriteAllBytes(fileName, Content());
        }

        private byte[] Content()
        {
            _worksheets?.BeforeSave();
            return _package == null ? _content : _package.ToBytes();
        }
    }
}
