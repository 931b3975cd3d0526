namespace Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public class SheetFrameEraseSettings {
        
        private int topField;
        
        private int leftField;
        
        private int rightField;
        
        private int bottomField;

        public int top {
            get {
                return this.topField;
            }
            set {
                this.topField = value;
            }
        }

        public int left {
            get {
                return this.leftField;
            }
            set {
                this.leftField = value;
            }
        }

        public int right {
            get {
                return this.rightField;
            }
            set {
                this.rightField = value;
            }
        }

        public int bottom {
            get {
                return this.bottomField;
            }
            set {
                this.bottomField = value;
            }
        }
    }
}
