namespace ZenmeBex.Web.Helpers.Xerox
{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class PrintJobTicketJobProcessingOutput {
		
		private CTFinishings finishingsField;
		
		private string colorEffectsTypeField;
		
		private string sheetCollateField;
		
		private string copiesField;
		
		private string sidesField;
		
		private CTInputTraysCol inputTraysColField;
        
        /// <remarks/>
		public CTFinishings Finishings {
			get {
				return this.finishingsField;
			}
			set {
				this.finishingsField = value;
			}
		}

		/// <remarks/>
		public string ColorEffectsType {
			get {
				return this.colorEffectsTypeField;
			}
			set {
				this.colorEffectsTypeField = value;
			}
		}

		/// <remarks/>
		public string SheetCollate {
			get {
				return this.sheetCollateField;
			}
			set {
				this.sheetCollateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string Copies {
			get {
				return this.copiesField;
			}
			set {
				this.copiesField = value;
			}
		}

		/// <remarks/>
		public string Sides {
			get {
				return this.sidesField;
			}
			set {
				this.sidesField = value;
			}
		}

		/// <remarks/>
		public CTInputTraysCol InputTraysCol {
			get {
				return this.inputTraysColField;
			}
			set {
				this.inputTraysColField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
	[System.Xml.Serialization.XmlRootAttribute("MediaCol", Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class CTMediaCol {
		
		private string mediaTypeField;
		
		private string mediaColorField;
		
		private CTMediaSize mediaSizeField;
		
		private string feedOrientationField;
		
		/// <remarks/>
		public string MediaType {
			get {
				return this.mediaTypeField;
			}
			set {
				this.mediaTypeField = value;
			}
		}

		/// <remarks/>
		public string MediaColor {
			get {
				return this.mediaColorField;
			}
			set {
				this.mediaColorField = value;
			}
		}

		/// <remarks/>
		public CTMediaSize MediaSize {
			get {
				return this.mediaSizeField;
			}
			set {
				this.mediaSizeField = value;
			}
		}

		/// <remarks/>
		public string FeedOrientation {
			get {
				return this.feedOrientationField;
			}
			set {
				this.feedOrientationField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
	[System.Xml.Serialization.XmlRootAttribute("ImageCol", Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class CTImageCol {
		
		private CTMediaSize imageSizeField;
		
		private string imageOrientationField;
		
		/// <remarks/>
		public CTMediaSize ImageSize {
			get {
				return this.imageSizeField;
			}
			set {
				this.imageSizeField = value;
			}
		}

		/// <remarks/>
		public string ImageOrientation {
			get {
				return this.imageOrientationField;
			}
			set {
				this.imageOrientationField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
	[System.Xml.Serialization.XmlRootAttribute("JobIdentifier", Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class CTJobIdentifier {
		
		private string jobIdentifierTypeField;
		
		private string jobIdentifierStringField;
		
		/// <remarks/>
		public string JobIdentifierType {
			get {
				return this.jobIdentifierTypeField;
			}
			set {
				this.jobIdentifierTypeField = value;
			}
		}

		/// <remarks/>
		public string JobIdentifierString {
			get {
				return this.jobIdentifierStringField;
			}
			set {
				this.jobIdentifierStringField = value;
			}
		}
	}
}
