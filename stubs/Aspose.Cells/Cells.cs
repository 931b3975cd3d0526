// Stand-in for Aspose.Cells: the cells of a sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Aspose.Cells
{
    public class Cells
    {
        private static readonly XNamespace Main = SpreadsheetPackage.Main;

        private readonly SpreadsheetPackage _package;
        private readonly WorksheetCollection _workbook;
        private readonly string _part;
        private XElement _sheetData;
        private SortedList<int, XElement> _rows;
        private bool _changed;

        internal Cells(SpreadsheetPackage package, WorksheetCollection workbook, string part)
        {
            _package = package;
            _workbook = workbook;
            _part = part;
        }

        /// <summary>
        /// The cell by its name ("U8").
        /// </summary>
        public Cell this[string cellName]
        {
            get
            {
                int column, row;
                Parse(cellName, out column, out row);
                return new Cell(this, column, row);
            }
        }

        /// <summary>
        /// Writes the listed properties (or fields) of the objects, one object a row, from
        /// firstRow/firstColumn (counted from 0) on; with isPropertyNameShown the names come first as
        /// a header row. Dates are written as dates in dateFormatString's number format; with
        /// convertStringToNumber, texts that are numbers are written as numbers. Existing cells are
        /// overwritten (insertRows, which would move them down, is not supported). Returns the
        /// number of rows written.
        /// </summary>
        public int ImportCustomObjects(ICollection list, string[] propertyNames, bool isPropertyNameShown, int firstRow, int firstColumn,
            int rowNumber, bool insertRows, string dateFormatString, bool convertStringToNumber)
        {
            if (insertRows)
            {
                throw new NotSupportedException("The stand-in overwrites cells; it does not insert rows.");
            }

            var row = firstRow;
            if (isPropertyNameShown)
            {
                for (var i = 0; i < propertyNames.Length; i++)
                {
                    SetValue(firstColumn + i, row + 1, propertyNames[i]);
                }

                row++;
            }

            var written = 0;
            foreach (var item in list.Cast<object>().Take(Math.Max(0, rowNumber)))
            {
                for (var i = 0; i < propertyNames.Length; i++)
                {
                    var value = Read(item, propertyNames[i]);
                    var text = value as string;
                    double number;
                    if (convertStringToNumber && text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        value = number;
                    }

                    var cell = SetValue(firstColumn + i, row + 1, value);
                    if (value is DateTime && !string.IsNullOrEmpty(dateFormatString))
                    {
                        var style = (int?)cell.Attribute("s") ?? 0;
                        cell.SetAttributeValue("s", _workbook.Styles.WithNumberFormat(style, dateFormatString));
                    }
                }

                row++;
                written++;
            }

            return written;
        }

        internal object GetValue(int column, int row)
        {
            var cell = Find(column, row, false);
            if (cell == null)
            {
                return null;
            }

            var type = (string)cell.Attribute("t");
            var v = (string)cell.Element(Main + "v");
            switch (type)
            {
                case "inlineStr":
                    return string.Concat(cell.Element(Main + "is")?.Descendants(Main + "t").Select(t => t.Value) ?? new string[0]);
                case "s":
                    return _workbook.SharedString(int.Parse(v, CultureInfo.InvariantCulture));
                case "b":
                    return v == "1";
                case "str":
                case "e":
                    return v;
                default:
                    // A stored number always comes back as a double here, even in a cell whose
                    // style is a date format, where Aspose.Cells gives a DateTime.
                    return v == null ? null : (object)double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Writes the value into the cell, keeping the cell's style; a formula the cell had goes.
        /// </summary>
        internal XElement SetValue(int column, int row, object value)
        {
            var cell = Find(column, row, true);
            cell.Elements().Where(e => e.Name == Main + "f" || e.Name == Main + "v" || e.Name == Main + "is").Remove();
            cell.SetAttributeValue("t", null);
            if (value == null)
            {
                // An empty cell.
            }
            else if (value is bool)
            {
                cell.SetAttributeValue("t", "b");
                cell.AddFirst(new XElement(Main + "v", (bool)value ? "1" : "0"));
            }
            else if (value is DateTime)
            {
                cell.AddFirst(new XElement(Main + "v", ((DateTime)value).ToOADate().ToString("R", CultureInfo.InvariantCulture)));
            }
            else if (IsNumber(value))
            {
                cell.AddFirst(new XElement(Main + "v", Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture)));
            }
            else
            {
                cell.SetAttributeValue("t", "inlineStr");
                cell.AddFirst(new XElement(Main + "is",
                    new XElement(Main + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), Convert.ToString(value, CultureInfo.CurrentCulture))));
            }

            if (!_changed)
            {
                _changed = true;
                _workbook.CalculateOnOpening();
            }

            return cell;
        }

        /// <summary>
        /// Brings the sheet's dimension (its used range) up to the cells written.
        /// </summary>
        internal void BeforeSave()
        {
            if (!_changed)
            {
                return;
            }

            var references = SheetData().Elements(Main + "row").Elements(Main + "c").Select(c => (string)c.Attribute("r")).Where(r => r != null).ToList();
            var dimension = SheetData().Parent.Element(Main + "dimension");
            if (references.Count == 0 || dimension == null)
            {
                return;
            }

            int minColumn = int.MaxValue, minRow = int.MaxValue, maxColumn = 0, maxRow = 0;
            foreach (var reference in references)
            {
                int column, row;
                Parse(reference, out column, out row);
                minColumn = Math.Min(minColumn, column);
                maxColumn = Math.Max(maxColumn, column);
                minRow = Math.Min(minRow, row);
                maxRow = Math.Max(maxRow, row);
            }

            dimension.SetAttributeValue("ref", Name(minColumn, minRow) + ":" + Name(maxColumn, maxRow));
        }

        private XElement SheetData()
        {
            if (_sheetData == null)
            {
                var worksheet = _package.Xml(_part).Root;
                _sheetData = worksheet.Element(Main + "sheetData");
                if (_sheetData == null)
                {
                    throw new System.IO.InvalidDataException("The sheet " + _part + " has no sheetData.");
                }

                _rows = new SortedList<int, XElement>();
                foreach (var row in _sheetData.Elements(Main + "row"))
                {
                    _rows[(int)row.Attribute("r")] = row;
                }
            }

            return _sheetData;
        }

        private XElement Find(int column, int row, bool create)
        {
            var sheetData = SheetData();
            XElement rowElement;
            if (!_rows.TryGetValue(row, out rowElement))
            {
                if (!create)
                {
                    return null;
                }

                rowElement = new XElement(Main + "row", new XAttribute("r", row));
                var next = FirstRowAfter(row);
                if (next != null)
                {
                    next.AddBeforeSelf(rowElement);
                }
                else
                {
                    sheetData.Add(rowElement);
                }

                _rows[row] = rowElement;
            }

            var name = Name(column, row);
            XElement after = null;
            foreach (var cell in rowElement.Elements(Main + "c"))
            {
                int cellColumn, cellRow;
                Parse((string)cell.Attribute("r"), out cellColumn, out cellRow);
                if (cellColumn == column)
                {
                    return cell;
                }

                if (cellColumn > column)
                {
                    after = cell;
                    break;
                }
            }

            if (!create)
            {
                return null;
            }

            // The row's spans (a hint of its columns) may no longer hold.
            rowElement.SetAttributeValue("spans", null);
            var created = new XElement(Main + "c", new XAttribute("r", name));
            if (after != null)
            {
                after.AddBeforeSelf(created);
            }
            else
            {
                var extLst = rowElement.Element(Main + "extLst");
                if (extLst != null)
                {
                    extLst.AddBeforeSelf(created);
                }
                else
                {
                    rowElement.Add(created);
                }
            }

            return created;
        }

        private XElement FirstRowAfter(int row)
        {
            var keys = _rows.Keys;
            int low = 0, high = keys.Count;
            while (low < high)
            {
                var middle = (low + high) / 2;
                if (keys[middle] > row)
                {
                    high = middle;
                }
                else
                {
                    low = middle + 1;
                }
            }

            return low < keys.Count ? _rows.Values[low] : null;
        }

        private static object Read(object item, string member)
        {
            if (item == null)
            {
                return null;
            }

            var type = item.GetType();
            var property = type.GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
            {
                return property.GetValue(item, null);
            }

            var field = type.GetField(member, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                return field.GetValue(item);
            }

            throw new ArgumentException("The objects have no property " + member + ".", nameof(member));
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return !(value is Enum);
                default:
                    return false;
            }
        }

        internal static void Parse(string cellName, out int column, out int row)
        {
            column = 0;
            var i = 0;
            var name = (cellName ?? string.Empty).Trim().ToUpperInvariant().Replace("$", string.Empty);
            while (i < name.Length && name[i] >= 'A' && name[i] <= 'Z')
            {
                column = column * 26 + (name[i] - 'A' + 1);
                i++;
            }

            if (i == 0 || i == name.Length || !int.TryParse(name.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row) || row < 1)
            {
                throw new ArgumentException("\"" + cellName + "\" is not a cell name like \"A1\".", nameof(cellName));
            }

            column--;
        }

        private static string Name(int column, int row)
        {
            var letters = string.Empty;
            for (var c = column + 1; c > 0; c = (c - 1) / 26)
            {
                letters = (char)('A' + (c - 1) % 26) + letters;
            }

            return letters + row.ToString(CultureInfo.InvariantCulture);
        }
    }
}
