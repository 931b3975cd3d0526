namespace ZenmeBex.Web.Helpers
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public class PrintJobTicketJobProcessingInputAccounting {
        
        private PrintJobTicketJobProcessingInputAccountingJba jbaField;
        
        private CTJobAccountingInfo xsaField;
        
        /// <remarks/>
        public PrintJobTicketJobProcessingInputAccountingJba Jba {
            get {
                return this.jbaField;
            }
            set {
                this.jbaField = value;
            }
        }
        
        /// <remarks/>
        public CTJobAccountingInfo Xsa {
            get {
                return this.xsaField;
            }
            set {
                this.xsaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public class PrintJobTicketJobProcessingInputAccountingJba
    {

        private string jobAccountingUserIdField;

        private string jobAccountIdField;

        /// <remarks/>
        public string JobAccountingUserId
        {
            get
            {
                return this.jobAccountingUserIdField;
            }
            set
            {
                this.jobAccountingUserIdField = value;
            }
        }

        /// <remarks/>
        public string JobAccountId
        {
            get
            {
                return this.jobAccountIdField;
            }
            set
            {
                this.jobAccountIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://schemas.xerox.com/enterprise/eipjobmodel/1")]
    public class PrintJobTicketJobProcessingOutput
    {

        private CTFinishings finishingsField;

        private string colorEffectsTypeField;

        private string sheetCollateField;

        private string copiesField;

        private string sidesField;

        private CTInputTraysCol inputTraysColField;

        /// <remarks/>
        public CTFinishings Finishings
        {
            get
            {
                return this.finishingsField;
            }
            set
            {
                this.finishingsField = value;
            }
        }

        /// <remarks/>
        public string ColorEffectsType
        {
            get
            {
                return this.colorEffectsTypeField;
            }
            set
            {
                this.colorEffectsTypeField = value;
            }
        }

        /// <remarks/>
        public string SheetCollate
        {
            get
            {
                return this.sheetCollateField;
            }
            set
            {
                this.sheetCollateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Copies
        {
            get
            {
                return this.copiesField;
            }
            set
            {
                this.copiesField = value;
            }
        }

        /// <remarks/>
        public string Sides
        {
            get
            {
                return this.sidesField;
            }
            set
            {
                this.sidesField = value;
            }
        }

        /// <remarks/>
        public CTInputTraysCol InputTraysCol
        {
            get
            {
                return this.inputTraysColField;
            }
            set
            {
                this.inputTraysColField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Web.Services.WebServiceAttribute(Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "JobLimitsDeviceClient", Namespace = "http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public abstract class JobLimitsDeviceClientServerService : System.Web.Services.WebService {
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/JobLimitsDeviceClient/1/JobApproval", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("JobApprovalResponse", Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
        public abstract JobApprovalResponseType JobApproval([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")] JobApprovalRequestType JobApprovalRequest);
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/JobLimitsDeviceClient/1/AccountingLogChange", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VoidResponse", Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
        public abstract VoidResponseType AccountingLogChange([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")] VoidRequestType VoidRequest);
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public class JobApprovalRequestType {
        
        private InterfaceVersionClientType interfaceVersionClientField;
        
        private uint applicationTimeoutField;
        
        private string jobLimitsDeviceClientSchema_JobApprovalRequestPayloadField;
        
        public JobApprovalRequestType() {
            this.applicationTimeoutField = ((uint)(30u));
        }
        
        /// <remarks/>
        public InterfaceVersionClientType InterfaceVersionClient {
            get {
                return this.interfaceVersionClientField;
            }
            set {
                this.interfaceVersionClientField = value;
            }
        }
        
        /// <remarks/>
        public uint ApplicationTimeout {
            get {
                return this.applicationTimeoutField;
            }
            set {
                this.applicationTimeoutField = value;
            }
        }
        
        /// <remarks/>
        public string JobLimitsDeviceClientSchema_JobApprovalRequestPayload {
            get {
                return this.jobLimitsDeviceClientSchema_JobApprovalRequestPayloadField;
            }
            set {
                this.jobLimitsDeviceClientSchema_JobApprovalRequestPayloadField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public class InterfaceVersionClientType {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;
        
        /// <remarks/>
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        /// <remarks/>
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        /// <remarks/>
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public class VoidResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public class VoidRequestType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/JobLimitsDeviceClient/1")]
    public class JobApprovalResponseType {
        
        private string jobLimitsDeviceClientSchema_JobApprovalResponsePayloadField;
        
        /// <remarks/>
        public string JobLimitsDeviceClientSchema_JobApprovalResponsePayload {
            get {
                return this.jobLimitsDeviceClientSchema_JobApprovalResponsePayloadField;
            }
            set {
                this.jobLimitsDeviceClientSchema_JobApprovalResponsePayloadField = value;
            }
        }
    }
}
