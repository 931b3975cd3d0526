using System.Collections.Generic;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// One IPP attribute: its group, value tag, name and values (more than one for a multi-valued
    /// attribute).
    /// </summary>
    public class IppHeader
    {
        public IppAttributeGroup Group { get; set; }

        public IppAttributeSyntax Syntax { get; set; }

        public string Name { get; set; }

        public List<string> Values { get; set; }

        public IppHeader()
        {
            Values = new List<string>();
        }

        public override string ToString()
        {
            return string.Format("{0} {1} ({2}) = {3}", Group, Name, Syntax, string.Join(",", Values));
        }
    }
}
