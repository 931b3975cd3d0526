// Stand-in for Aspose.Cells: the defined names of a workbook.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Aspose.Cells
{
    public class NameCollection
    {
        private readonly SpreadsheetPackage _package;
        private readonly XElement _workbook;

        internal NameCollection(SpreadsheetPackage package, XElement workbook)
        {
            _package = package;
            _workbook = workbook;
        }

        /// <summary>
        /// The name "Name" (a workbook name) or "Sheet!Name" (a name local to that sheet); null when
        /// there is no such name.
        /// </summary>
        public Name this[string text]
        {
            get
            {
                var bang = text.LastIndexOf('!');
                var name = bang < 0 ? text : text.Substring(bang + 1);
                string localSheetId = null;
                if (bang >= 0)
                {
                    var sheetName = text.Substring(0, bang).Trim('\'');
                    var sheets = _workbook.Elements(SpreadsheetPackage.Main + "sheets").Elements(SpreadsheetPackage.Main + "sheet").ToList();
                    var index = sheets.FindIndex(s => string.Equals((string)s.Attribute("name"), sheetName, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        return null;
                    }

                    // A sheet-local name is stored with localSheetId set to the zero-based
                    // position of its sheet among the workbook's sheets.
                    localSheetId = index.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                var definedName = _workbook.Elements(SpreadsheetPackage.Main + "definedNames").Elements(SpreadsheetPackage.Main + "definedName")
                    .FirstOrDefault(d => string.Equals((string)d.Attribute("name"), name, StringComparison.OrdinalIgnoreCase) &&
                                         (string)d.Attribute("localSheetId") == localSheetId);
                return definedName == null ? null : new Name(definedName);
            }
        }
    }
}
