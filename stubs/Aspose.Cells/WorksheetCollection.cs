// Stand-in for Aspose.Cells: the sheets of a workbook and its defined names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Aspose.Cells
{
    /// <summary>
    /// This stub offers no Count and no lookup by position, while the Aspose.Cells
    /// WorksheetCollection has both.
    /// </summary>
    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly SpreadsheetPackage _package;
        private readonly List<Worksheet> _sheets;

        internal WorksheetCollection(SpreadsheetPackage package)
        {
            _package = package;
            Styles = new StyleSheet(package);
            var workbook = package.Xml(package.WorkbookPart).Root;
            // Only parts under worksheets are kept, so chart sheets drop out of this list, unlike
            // Aspose.Cells, whose collection also holds chart sheets.
            _sheets = workbook.Elements(SpreadsheetPackage.Main + "sheets").Elements(SpreadsheetPackage.Main + "sheet")
                .Select(sheet => new Worksheet(package, this, (string)sheet.Attribute("name"),
                    package.RelatedById(package.WorkbookPart, (string)sheet.Attribute(SpreadsheetPackage.Relationships + "id"))))
                .Where(sheet => sheet.Part != null && sheet.Part.Contains("/worksheets/"))
                .ToList();
            Names = new NameCollection(package, workbook);
        }

        /// <summary>
        /// The sheet of that name (case-insensitive), or null.
        /// </summary>
        public Worksheet this[string sheetName] => _sheets.FirstOrDefault(s => string.Equals(s.Name, sheetName, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// The workbook's defined names.
        /// </summary>
        public NameCollection Names { get; }

        internal StyleSheet Styles { get; }

        /// <summary>
        /// The workbook's formulas are recalculated when it is opened (set once a cell changed).
        /// </summary>
        internal void CalculateOnOpening()
        {
            var workbook = _package.Xml(_package.WorkbookPart).Root;
            var calcPr = workbook.Element(SpreadsheetPackage.Main + "calcPr");
            if (calcPr == null)
            {
                calcPr = new XElement(SpreadsheetPackage.Main + "calcPr");
                // calcPr follows sheets/definedNames and comes before the elements listed here.
                var before = workbook.Elements().FirstOrDefault(e => new[] { "oleSize", "customWorkbookViews", "pivotCaches", "smartTagPr",
                    "smartTagTypes", "webPublishing", "fileRecoveryPr", "webPublishObjects", "extLst" }.Contains(e.Name.LocalName));
                if (before != null)
                {
                    before.AddBeforeSelf(calcPr);
                }
                else
                {
                    workbook.Add(calcPr);
                }
            }

            calcPr.SetAttributeValue("fullCalcOnLoad", "1");
            foreach (var calcChain in _package.Related(_package.WorkbookPart, "/calcChain").ToList())
            {
                _package.Remove(calcChain, _package.WorkbookPart);
            }
        }

        /// <summary>
        /// The workbook's shared text of that index.
        /// </summary>
        internal string SharedString(int index)
        {
            var part = _package.Related(_package.WorkbookPart, "/sharedStrings").FirstOrDefault();
            var item = part == null ? null : _package.Xml(part).Root.Elements(SpreadsheetPackage.Main + "si").ElementAtOrDefault(index);
            return item == null ? null : string.Concat(item.Descendants(SpreadsheetPackage.Main + "t")
                .Where(t => t.Parent.Name.LocalName != "rPh")
                .Select(t => t.Value));
        }

        internal void BeforeSave()
        {
            foreach (var sheet in _sheets)
            {
                sheet.Cells.BeforeSave();
            }
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            return _sheets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
