// Stand-in for Aspose.Cells: a defined name of a workbook.
using System.Xml.Linq;

namespace Aspose.Cells
{
    public class Name
    {
        private readonly XElement _definedName;

        internal Name(XElement definedName)
        {
            _definedName = definedName;
        }

        /// <summary>
        /// The range or formula the name stands for, written with a leading "=" ("=Data!$A$1:$S$9").
        /// </summary>
        public string RefersTo
        {
            get { return "=" + _definedName.Value; }
            set { _definedName.Value = (value ?? string.Empty).TrimStart('='); }
        }
    }
}
