// Stand-in for Aspose.Cells: a pivot table of a sheet.
using System.Linq;

namespace Aspose.Cells
{
    public class PivotTable
    {
        private readonly SpreadsheetPackage _package;
        private readonly string _part;

        internal PivotTable(SpreadsheetPackage package, string part)
        {
            _package = package;
            _part = part;
        }

        /// <summary>
        /// Whether the spreadsheet program refreshes the table's data when it opens the workbook
        /// (the refreshOnLoad of the table's pivot cache).
        /// </summary>
        public bool RefreshDataOnOpeningFile
        {
            get
            {
                var cache = Cache();
                return cache != null && ((string)_package.Xml(cache).Root.Attribute("refreshOnLoad") == "1" ||
                                         (string)_package.Xml(cache).Root.Attribute("refreshOnLoad") == "true");
            }

            set
            {
                var cache = Cache();
                if (cache != null)
                {
                    _package.Xml(cache).Root.SetAttributeValue("refreshOnLoad", value ? "1" : null);
                }
            }
        }

        private string Cache()
        {
            return _package.Related(_part, "/pivotCacheDefinition").FirstOrDefault();
        }
    }
}
