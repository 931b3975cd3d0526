using System.Xml.Serialization;

namespace ZenmeBex.Web.Helpers.Xerox
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1", IsNullable = false)]
    public class schemaVersion
    {

        private short majorVersionField;

        private short minorVersionField;

        private short revisionField;

        public schemaVersion()
        {
            this.majorVersionField = ((short)(1));
            this.minorVersionField = ((short)(6));
            this.revisionField = ((short)(0));
        }

        /// <remarks/>
        public short MajorVersion
        {
            get
            {
                return this.majorVersionField;
            }
            set
            {
                this.majorVersionField = value;
            }
        }

        /// <remarks/>
        public short MinorVersion
        {
            get
            {
                return this.minorVersionField;
            }
            set
            {
                this.minorVersionField = value;
            }
        }

        /// <remarks/>
        public short Revision
        {
            get
            {
                return this.revisionField;
            }
            set
            {
                this.revisionField = value;
            }
        }
    }
}
