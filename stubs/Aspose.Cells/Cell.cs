// Stand-in for Aspose.Cells: a cell of a sheet.
namespace Aspose.Cells
{
    public class Cell
    {
        private readonly Cells _cells;
        private readonly int _column;
        private readonly int _row;

        internal Cell(Cells cells, int column, int row)
        {
            _cells = cells;
            _column = column;
            _row = row;
        }

        /// <summary>
        /// The cell's value: a text, a number (double), a bool, or null for an empty cell. Setting it
        /// keeps the cell's style and removes a formula the cell had.
        /// </summary>
        public object Value
        {
            get { return _cells.GetValue(_column, _row); }
            set { _cells.SetValue(_column, _row, value); }
        }
    }
}
