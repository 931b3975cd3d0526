using System.Xml.Serialization;
using System.Web.Services;

namespace ZenmeBex.Web.Helpers
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    public class XrxValidationRequest
    {

        /// <remarks/>
        public InterfaceVersion clientVersion { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ValidationField[] parameters { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SystemField", IsNullable = false)]
        public ValidationField[] systemParameters { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    public class InterfaceVersion
    {

        private short majorVersionField;

        private short minorVersionField;

        private short revisionField;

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

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    public class ValidationFieldResponse
    {

        private string nameField;

        private bool validatedField;

        /// <remarks/>
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public bool validated
        {
            get
            {
                return this.validatedField;
            }
            set
            {
                this.validatedField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    public class XrxValidationResponse
    {

        private long authorizationField;

        private string errorDescriptionField;

        private ValidationFieldResponse[] validationFieldResponsesField;

        private ValidationFieldResponse[] systemFieldResponsesField;

        /// <remarks/>
        public long Authorization
        {
            get
            {
                return this.authorizationField;
            }
            set
            {
                this.authorizationField = value;
            }
        }

        /// <remarks/>
        public string ErrorDescription
        {
            get
            {
                return this.errorDescriptionField;
            }
            set
            {
                this.errorDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ValidationFieldResponse[] ValidationFieldResponses
        {
            get
            {
                return this.validationFieldResponsesField;
            }
            set
            {
                this.validationFieldResponsesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SystemFieldResponse", IsNullable = false)]
        public ValidationFieldResponse[] SystemFieldResponses
        {
            get
            {
                return this.systemFieldResponsesField;
            }
            set
            {
                this.systemFieldResponsesField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    public class ValidationField
    {

        private string nameField;

        private string valueField;

        /// <remarks/>
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "XrxValidationSoapBinding", Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    [System.Web.Services.WebServiceAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
    public abstract class XrxValidationService : System.Web.Services.WebService
    {
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.WebMethodAttribute()]
        [return: System.Xml.Serialization.XmlElementAttribute("XrxValidationResponse", Namespace = "http://www.xerox.com/webservices/office/validation/1/")]
        public abstract XrxValidationResponse XrxValidation([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/validation/1/")] XrxValidationRequest XrxValidationRequest);
    }
}
