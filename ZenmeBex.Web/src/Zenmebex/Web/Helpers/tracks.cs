namespace ZenmeBex.Web.Helpers
{
	// NOTE: This class is generated from tracks.xml by XSD, do not edit it!!
	// xsd ZenmeBex/Helpers/tracks.xml /classes
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class tracks {
    	
    	private tracksTrack[] trackField;
    	
    	/// <remarks/>
    	[System.Xml.Serialization.XmlElementAttribute("track", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    	public tracksTrack[] track {
    		get {
    			return this.trackField;
    		}
    		set {
    			this.trackField = value;
    		}
    	}
    }

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class tracksTrack {
    	
    	private short trackNumberField;
    	
    	private string trackDataField;
    	
    	/// <remarks/>
    	[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    	public short trackNumber {
    		get {
    			return this.trackNumberField;
    		}
    		set {
    			this.trackNumberField = value;
    		}
    	}
    	
    	/// <remarks/>
    	[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    	public string trackData {
    		get {
    			return this.trackDataField;
    		}
    		set {
    			this.trackDataField = value;
    		}
    	}
    }
}
