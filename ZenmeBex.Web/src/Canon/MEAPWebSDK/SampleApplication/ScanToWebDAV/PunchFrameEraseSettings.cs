namespace Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class PunchFrameEraseSettings {
        
        private PunchFrameErasePart partField;
        
        private int rangeField;

        public PunchFrameErasePart part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
            }
        }

        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
}
