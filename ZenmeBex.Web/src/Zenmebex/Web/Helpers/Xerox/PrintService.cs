using System;
using System.Xml.Serialization;
using Microsoft.Web.Services3;

using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers.Xerox
{
    /** Types **/           
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/WS-PrintService/1")]
	public partial class InitiatePrintJobURLResponseType {
		
		private string jobIdField;

        /// <remarks/>
        public string JobId
        {
            get
            {
                return this.jobIdField;
            }
            set
            {
                this.jobIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/WS-PrintService/1")]
    public partial class InitiatePrintJobURLRequestType
    {
        
        private string printDocumentURLField;
        
        private string jobModelSchemaCommon_PrintJobTicketField;
        
        private string userNameField;
        
        private string passwordField;
        
        /// <remarks/>
        public string PrintDocumentURL {
			get {
				return this.printDocumentURLField;
			}
			set {
				this.printDocumentURLField = value;
			}
		}
		
		/// <remarks/>
		public string JobModelSchemaCommon_PrintJobTicket {
			get {
				return this.jobModelSchemaCommon_PrintJobTicketField;
			}
			set {
				this.jobModelSchemaCommon_PrintJobTicketField = value;
			}
		}

		/// <remarks/>
		public string UserName {
			get {
				return this.userNameField;
			}
			set {
				this.userNameField = value;
			}
		}

		/// <remarks/>
		public string Password {
			get {
				return this.passwordField;
			}
			set {
				this.passwordField = value;
			}
		}
	}

	/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Web.Services.WebServiceBinding(Name="WS-PrintService", Namespace="http://www.xerox.com/webservices/WS-PrintService/1")]
	public partial class WSPrintServiceService : WebServicesClientProtocol {
		
		private System.Threading.SendOrPostCallback GetInterfaceVersionOperationCompleted;
		
		private System.Threading.SendOrPostCallback InitiatePrintJobURLOperationCompleted;


        public WSPrintServiceService() {
            this.Url = "http://xerox-device-address/webservices/WS-PrintService/1";
        }
        
		/// <remarks/>
		public event GetInterfaceVersionCompletedEventHandler GetInterfaceVersionCompleted;
		
		/// <remarks/>
		public event InitiatePrintJobURLCompletedEventHandler InitiatePrintJobURLCompleted;
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/WS-PrintService/1/GetInterfaceVersio" +
			"n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetInterfaceVersionResponse", Namespace="http://www.xerox.com/webservices/WS-PrintService/1")]
		public GetInterfaceVersionResponseType GetInterfaceVersion([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/WS-PrintService/1")] GetInterfaceVersionRequestType GetInterfaceVersionRequest) {
			return ((GetInterfaceVersionResponseType)(this.Invoke("GetInterfaceVersion", new object[] {
						GetInterfaceVersionRequest})[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetInterfaceVersion(GetInterfaceVersionRequestType GetInterfaceVersionRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetInterfaceVersion", new object[] {
						GetInterfaceVersionRequest}, callback, asyncState);
		}
		
		/// <remarks/>
		public GetInterfaceVersionResponseType EndGetInterfaceVersion(System.IAsyncResult asyncResult) {
			return ((GetInterfaceVersionResponseType)(this.EndInvoke(asyncResult)[0]));
		}
		
		/// <remarks/>
		public void GetInterfaceVersionAsync(GetInterfaceVersionRequestType GetInterfaceVersionRequest) {
			this.GetInterfaceVersionAsync(GetInterfaceVersionRequest, null);
		}
		
		/// <remarks/>
		public void GetInterfaceVersionAsync(GetInterfaceVersionRequestType GetInterfaceVersionRequest, object userState) {
			if ((this.GetInterfaceVersionOperationCompleted == null)) {
				this.GetInterfaceVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInterfaceVersionOperationCompleted);
			}
			this.InvokeAsync("GetInterfaceVersion", new object[] {
						GetInterfaceVersionRequest}, this.GetInterfaceVersionOperationCompleted, userState);
		}
		
		private void OnGetInterfaceVersionOperationCompleted(object arg) {
			if ((this.GetInterfaceVersionCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetInterfaceVersionCompleted(this, new GetInterfaceVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/WS-PrintService/1/InitiatePrintJobURL", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("InitiatePrintJobURLResponse", Namespace="http://www.xerox.com/webservices/WS-PrintService/1")]
		public InitiatePrintJobURLResponseType InitiatePrintJobURL([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.xerox.com/webservices/WS-PrintService/1")] InitiatePrintJobURLRequestType InitiatePrintJobURLRequest) {
			return ((InitiatePrintJobURLResponseType)(this.Invoke("InitiatePrintJobURL", new object[] {
						InitiatePrintJobURLRequest})[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginInitiatePrintJobURL(InitiatePrintJobURLRequestType InitiatePrintJobURLRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("InitiatePrintJobURL", new object[] {
						InitiatePrintJobURLRequest}, callback, asyncState);
		}
		
		/// <remarks/>
		public InitiatePrintJobURLResponseType EndInitiatePrintJobURL(System.IAsyncResult asyncResult) {
			return ((InitiatePrintJobURLResponseType)(this.EndInvoke(asyncResult)[0]));
		}
		
		/// <remarks/>
		public void InitiatePrintJobURLAsync(InitiatePrintJobURLRequestType InitiatePrintJobURLRequest) {
			this.InitiatePrintJobURLAsync(InitiatePrintJobURLRequest, null);
		}
		
		/// <remarks/>
		public void InitiatePrintJobURLAsync(InitiatePrintJobURLRequestType InitiatePrintJobURLRequest, object userState) {
			if ((this.InitiatePrintJobURLOperationCompleted == null)) {
				this.InitiatePrintJobURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitiatePrintJobURLOperationCompleted);
			}
			this.InvokeAsync("InitiatePrintJobURL", new object[] {
						InitiatePrintJobURLRequest}, this.InitiatePrintJobURLOperationCompleted, userState);
		}
		
		private void OnInitiatePrintJobURLOperationCompleted(object arg) {
			if ((this.InitiatePrintJobURLCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.InitiatePrintJobURLCompleted(this, new InitiatePrintJobURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
	}
}
