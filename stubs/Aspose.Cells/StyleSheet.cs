// Stand-in for Aspose.Cells (no Aspose type): the number formats and cell styles of a workbook.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Aspose.Cells
{
    internal class StyleSheet
    {
        private static readonly XNamespace Main = SpreadsheetPackage.Main;

        private readonly SpreadsheetPackage _package;
        /// <summary>
        /// Keyed by base style and format code, so asking again for the same pair returns the index
        /// made before instead of adding another xf.
        /// </summary>
        private readonly Dictionary<Tuple<int, string>, int> _made = new Dictionary<Tuple<int, string>, int>();

        public StyleSheet(SpreadsheetPackage package)
        {
            _package = package;
        }

        /// <summary>
        /// The index of a cell style like the style baseStyle but with the number format (made when
        /// the workbook has none such).
        /// </summary>
        public int WithNumberFormat(int baseStyle, string formatCode)
        {
            var key = Tuple.Create(baseStyle, formatCode);
            int made;
            if (_made.TryGetValue(key, out made))
            {
                return made;
            }

            var part = _package.Related(_package.WorkbookPart, "/styles").FirstOrDefault()
                ?? throw new System.IO.InvalidDataException("The workbook has no styles part.");
            var styleSheet = _package.Xml(part).Root;
            var formatId = NumberFormat(styleSheet, formatCode);

            var cellXfs = styleSheet.Element(Main + "cellXfs") ?? throw new System.IO.InvalidDataException("The workbook has no cell styles.");
            var styles = cellXfs.Elements(Main + "xf").ToList();
            var style = new XElement(baseStyle < styles.Count ? styles[baseStyle] : styles[0]);
            style.SetAttributeValue("numFmtId", formatId);
            style.SetAttributeValue("applyNumberFormat", "1");
            cellXfs.Add(style);
            cellXfs.SetAttributeValue("count", styles.Count + 1);
            _made[key] = styles.Count;
            return styles.Count;
        }

        private static int NumberFormat(XElement styleSheet, string formatCode)
        {
            var numFmts = styleSheet.Element(Main + "numFmts");
            if (numFmts == null)
            {
                numFmts = new XElement(Main + "numFmts", new XAttribute("count", 0));
                styleSheet.AddFirst(numFmts);
            }

            var existing = numFmts.Elements(Main + "numFmt").FirstOrDefault(f => (string)f.Attribute("formatCode") == formatCode);
            if (existing != null)
            {
                return (int)existing.Attribute("numFmtId");
            }

            // Ids from 164 on are the workbook's own formats.
            var id = Math.Max(163, numFmts.Elements(Main + "numFmt").Select(f => (int)f.Attribute("numFmtId")).DefaultIfEmpty(0).Max()) + 1;
            // With no numFmt yet, DefaultIfEmpty(0) gives the new id max(163, 0) + 1 = 164.
            numFmts.Add(new XElement(Main + "numFmt", new XAttribute("numFmtId", id), new XAttribute("formatCode", formatCode)));
            numFmts.SetAttributeValue("count", numFmts.Elements(Main + "numFmt").Count().ToString(CultureInfo.InvariantCulture));
            return id;
        }
    }
}
