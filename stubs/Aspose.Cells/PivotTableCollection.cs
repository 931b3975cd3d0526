// Stand-in for Aspose.Cells: the pivot tables of a sheet.
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Cells
{
    public class PivotTableCollection
    {
        private readonly List<PivotTable> _tables;

        internal PivotTableCollection(SpreadsheetPackage package, string sheetPart)
        {
            // The tables are gathered once, when the collection is made.
            _tables = package.Related(sheetPart, "/pivotTable").Select(part => new PivotTable(package, part)).ToList();
        }

        public int Count => _tables.Count;

        public PivotTable this[int index] => _tables[index];
    }
}
