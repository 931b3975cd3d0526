using System.Net.Http;

namespace ZenmeBex.Web.Helpers.Api {
    /// <summary>
    /// For those devices that need a xml string, but no xml header.
    /// </summary>
    public class XmlResult  {
        public XmlResult(string xml) {
            this.xml = xml;
        }

        public string xml;
    }
}
