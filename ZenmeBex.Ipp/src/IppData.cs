using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// An IPP message: operation id (the status code in a response), request id and attributes in
    /// the order they were added.
    /// </summary>
    public class IppData
    {
        private const short Version = 0x0101;

        public short OperationId { get; set; }

        public int RequestId { get; set; }

        public List<IppHeader> Headers { get; set; }

        public IppData()
        {
            Headers = new List<IppHeader>();
        }

        /// <summary>
        /// A value for the same attribute as the last one added (same group and name) becomes one
        /// more value of that attribute.
        /// </summary>
        public void AddAttribute(IppAttributeGroup group, IppAttributeSyntax syntax, string name, string value)
        {
            var last = Headers.LastOrDefault();
            if (last == null || last.Group != group || last.Name != name)
            {
                last = new IppHeader
                {
                    Group = group,
                    Syntax = syntax,
                    Name = name
                };
                Headers.Add(last);
            }
            last.Values.Add(value);
        }

        public string GetAttribute(string name)
        {
            var header = Headers.FirstOrDefault(e => e.Name == name);
            return header?.Values.FirstOrDefault();
        }

        public IList<string> GetAttributes(string name)
        {
            var header = Headers.FirstOrDefault(e => e.Name == name);
            return header == null ? new List<string>() : header.Values;
        }

        public bool GetBoolAttribute(string name, string trueValue)
        {
            return GetAttribute(name) == trueValue;
        }

        /// <summary>
        /// Encodes the message: version, operation id, request id, the attributes with a group tag
        /// wherever the group changes, and the end-of-attributes tag.
        /// </summary>
        public byte[] Request()
        {
            var writer = new IppWriter(new MemoryStream());
            writer.Write(Version);
            writer.Write(OperationId);
            writer.Write(RequestId);
            var group = IppAttributeGroup.Unassigned0;
            foreach (var header in Headers)
            {
                if (header.Group != group)
                {
                    group = header.Group;
                    writer.Write((byte)group);
                }
                writer.Write(header);
            }
            writer.Write((byte)IppAttributeGroup.EndOfAttributes);
            return writer.ToData();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("IPP operation/status 0x{0:x4}, request {1}\n", OperationId, RequestId);
            foreach (var header in Headers)
            {
                sb.AppendLine(header.ToString());
            }
            return sb.ToString();
        }
    }
}
