// Stand-in for Aspose.Cells: a sheet of a workbook.
namespace Aspose.Cells
{
    public class Worksheet
    {
        internal Worksheet(SpreadsheetPackage package, WorksheetCollection workbook, string name, string part)
        {
            Name = name;
            Part = part;
            if (part != null)
            {
                Cells = new Cells(package, workbook, part);
                PivotTables = new PivotTableCollection(package, part);
            }
        }

        /// <summary>
        /// The name is internal in this stub, while Aspose.Cells gives a sheet a public Name that
        /// can be read and set.
        /// </summary>
        internal string Name { get; }

        internal string Part { get; }

        public Cells Cells { get; }

        public PivotTableCollection PivotTables { get; }
    }
}
