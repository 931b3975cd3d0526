/*
 * Carries a database's name, server and size, the size kept as text.
 */
using System.Xml.Serialization;

namespace ZenmeBex.Contracts
{
    public class DbInfo
    {
        public string Name { get; set; }
        public string Server { get; set; }
        public string Size { get; set; }
    }
}
