#pragma warning disable 1591

namespace ZenmeBex.Web.Helpers.Xerox {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="XConfigUIBinding", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EndpointReferenceType))]
    public class XrxUiConfigurationService : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        private SecurityHeaderType securityField;

        private ToType toField;

        private ActionType actionField;

        private MessageIdType messageIDField;

        private Relationship relatesToField;

        private System.Threading.SendOrPostCallback EnumeratePathwayListOperationCompleted;

        private System.Threading.SendOrPostCallback EnumerateApplicationListOperationCompleted;

        private System.Threading.SendOrPostCallback GetDefaultPathwayOperationCompleted;

        private System.Threading.SendOrPostCallback SetDefaultPathwayOperationCompleted;

        private System.Threading.SendOrPostCallback GetPathwayDefaultApplicationOperationCompleted;

        private System.Threading.SendOrPostCallback SetPathwayDefaultApplicationOperationCompleted;

        private System.Threading.SendOrPostCallback GetDADHDefaultApplicationOperationCompleted;

        private System.Threading.SendOrPostCallback SetDADHDefaultApplicationOperationCompleted;

        private ReplyToType replyToField;

        private System.Threading.SendOrPostCallback GetInterfaceVersionOperationCompleted;

        /// <remarks/>
        public XrxUiConfigurationService() {
            this.Url = "http://localhost:61200/XConfig-UI/";
        }
        
        /// <remarks/>
        public SecurityHeaderType Security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        /// <remarks/>
        public ToType To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        /// <remarks/>
        public ActionType Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        public MessageIdType MessageID {
            get {
                return this.messageIDField;
            }
            set {
                this.messageIDField = value;
            }
        }
        
        /// <remarks/>
        public Relationship RelatesTo {
            get {
                return this.relatesToField;
            }
            set {
                this.relatesToField = value;
            }
        }

        /// <remarks/>
        public ReplyToType ReplyTo {
            get {
                return this.replyToField;
            }
            set {
                this.replyToField = value;
            }
        }
        
        /// <remarks/>
        public event EnumeratePathwayListCompletedEventHandler EnumeratePathwayListCompleted;
        
        /// <remarks/>
        public event EnumerateApplicationListCompletedEventHandler EnumerateApplicationListCompleted;
        
        /// <remarks/>
        public event GetDefaultPathwayCompletedEventHandler GetDefaultPathwayCompleted;
        
        /// <remarks/>
        public event SetDefaultPathwayCompletedEventHandler SetDefaultPathwayCompleted;
        
        /// <remarks/>
        public event GetPathwayDefaultApplicationCompletedEventHandler GetPathwayDefaultApplicationCompleted;
        
        /// <remarks/>
        public event SetPathwayDefaultApplicationCompletedEventHandler SetPathwayDefaultApplicationCompleted;
        
        /// <remarks/>
        public event GetDADHDefaultApplicationCompletedEventHandler GetDADHDefaultApplicationCompleted;
        
        /// <remarks/>
        public event SetDADHDefaultApplicationCompletedEventHandler SetDADHDefaultApplicationCompleted;
        
        /// <remarks/>
        public event GetInterfaceVersionCompletedEventHandler GetInterfaceVersionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/EnumeratePathwayList", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("EnumeratePathwayListResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Pathway", IsNullable=false)]
        public PathwayType[] EnumeratePathwayList([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] EnumeratePathwayListRequestType EnumeratePathwayListRequest) {
            object[] results = this.Invoke("EnumeratePathwayList", new object[] {
                        EnumeratePathwayListRequest});
            return ((PathwayType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnumeratePathwayList(EnumeratePathwayListRequestType EnumeratePathwayListRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnumeratePathwayList", new object[] {
                        EnumeratePathwayListRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public PathwayType[] EndEnumeratePathwayList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PathwayType[])(results[0]));
        }
        
        /// <remarks/>
        public void EnumeratePathwayListAsync(EnumeratePathwayListRequestType EnumeratePathwayListRequest) {
            this.EnumeratePathwayListAsync(EnumeratePathwayListRequest, null);
        }
        
        /// <remarks/>
        public void EnumeratePathwayListAsync(EnumeratePathwayListRequestType EnumeratePathwayListRequest, object userState) {
            if ((this.EnumeratePathwayListOperationCompleted == null)) {
                this.EnumeratePathwayListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnumeratePathwayListOperationCompleted);
            }
            this.InvokeAsync("EnumeratePathwayList", new object[] {
                        EnumeratePathwayListRequest}, this.EnumeratePathwayListOperationCompleted, userState);
        }
        
        private void OnEnumeratePathwayListOperationCompleted(object arg) {
            if ((this.EnumeratePathwayListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnumeratePathwayListCompleted(this, new EnumeratePathwayListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/EnumerateApplicationList", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("EnumerateApplicationListResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Application", IsNullable=false)]
        public ApplicationType[] EnumerateApplicationList([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] EnumerateApplicationListRequestType EnumerateApplicationListRequest) {
            object[] results = this.Invoke("EnumerateApplicationList", new object[] {
                        EnumerateApplicationListRequest});
            return ((ApplicationType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnumerateApplicationList(EnumerateApplicationListRequestType EnumerateApplicationListRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnumerateApplicationList", new object[] {
                        EnumerateApplicationListRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public ApplicationType[] EndEnumerateApplicationList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApplicationType[])(results[0]));
        }
        
        /// <remarks/>
        public void EnumerateApplicationListAsync(EnumerateApplicationListRequestType EnumerateApplicationListRequest) {
            this.EnumerateApplicationListAsync(EnumerateApplicationListRequest, null);
        }
        
        /// <remarks/>
        public void EnumerateApplicationListAsync(EnumerateApplicationListRequestType EnumerateApplicationListRequest, object userState) {
            if ((this.EnumerateApplicationListOperationCompleted == null)) {
                this.EnumerateApplicationListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnumerateApplicationListOperationCompleted);
            }
            this.InvokeAsync("EnumerateApplicationList", new object[] {
                        EnumerateApplicationListRequest}, this.EnumerateApplicationListOperationCompleted, userState);
        }
        
        private void OnEnumerateApplicationListOperationCompleted(object arg) {
            if ((this.EnumerateApplicationListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnumerateApplicationListCompleted(this, new EnumerateApplicationListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/GetDefaultPathway", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDefaultPathwayResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public GetDefaultPathwayResponseType GetDefaultPathway([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] GetDefaultPathwayRequestType GetDefaultPathwayRequest) {
            object[] results = this.Invoke("GetDefaultPathway", new object[] {
                        GetDefaultPathwayRequest});
            return ((GetDefaultPathwayResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDefaultPathway(GetDefaultPathwayRequestType GetDefaultPathwayRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDefaultPathway", new object[] {
                        GetDefaultPathwayRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetDefaultPathwayResponseType EndGetDefaultPathway(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetDefaultPathwayResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void GetDefaultPathwayAsync(GetDefaultPathwayRequestType GetDefaultPathwayRequest) {
            this.GetDefaultPathwayAsync(GetDefaultPathwayRequest, null);
        }
        
        /// <remarks/>
        public void GetDefaultPathwayAsync(GetDefaultPathwayRequestType GetDefaultPathwayRequest, object userState) {
            if ((this.GetDefaultPathwayOperationCompleted == null)) {
                this.GetDefaultPathwayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDefaultPathwayOperationCompleted);
            }
            this.InvokeAsync("GetDefaultPathway", new object[] {
                        GetDefaultPathwayRequest}, this.GetDefaultPathwayOperationCompleted, userState);
        }
        
        private void OnGetDefaultPathwayOperationCompleted(object arg) {
            if ((this.GetDefaultPathwayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDefaultPathwayCompleted(this, new GetDefaultPathwayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/SetDefaultPathway", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetDefaultPathwayResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public SetDefaultPathwayResponseType SetDefaultPathway([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] SetDefaultPathwayRequestType SetDefaultPathwayRequest) {
            object[] results = this.Invoke("SetDefaultPathway", new object[] {
                        SetDefaultPathwayRequest});
            return ((SetDefaultPathwayResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetDefaultPathway(SetDefaultPathwayRequestType SetDefaultPathwayRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDefaultPathway", new object[] {
                        SetDefaultPathwayRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public SetDefaultPathwayResponseType EndSetDefaultPathway(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SetDefaultPathwayResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void SetDefaultPathwayAsync(SetDefaultPathwayRequestType SetDefaultPathwayRequest) {
            this.SetDefaultPathwayAsync(SetDefaultPathwayRequest, null);
        }
        
        /// <remarks/>
        public void SetDefaultPathwayAsync(SetDefaultPathwayRequestType SetDefaultPathwayRequest, object userState) {
            if ((this.SetDefaultPathwayOperationCompleted == null)) {
                this.SetDefaultPathwayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDefaultPathwayOperationCompleted);
            }
            this.InvokeAsync("SetDefaultPathway", new object[] {
                        SetDefaultPathwayRequest}, this.SetDefaultPathwayOperationCompleted, userState);
        }
        
        private void OnSetDefaultPathwayOperationCompleted(object arg) {
            if ((this.SetDefaultPathwayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDefaultPathwayCompleted(this, new SetDefaultPathwayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/GetPathwayDefaultApplication", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPathwayDefaultApplicationResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public GetPathwayDefaultApplicationResponseType GetPathwayDefaultApplication([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] GetPathwayDefaultApplicationRequestType GetPathwayDefaultApplicationRequest) {
            object[] results = this.Invoke("GetPathwayDefaultApplication", new object[] {
                        GetPathwayDefaultApplicationRequest});
            return ((GetPathwayDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPathwayDefaultApplication(GetPathwayDefaultApplicationRequestType GetPathwayDefaultApplicationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPathwayDefaultApplication", new object[] {
                        GetPathwayDefaultApplicationRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetPathwayDefaultApplicationResponseType EndGetPathwayDefaultApplication(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetPathwayDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void GetPathwayDefaultApplicationAsync(GetPathwayDefaultApplicationRequestType GetPathwayDefaultApplicationRequest) {
            this.GetPathwayDefaultApplicationAsync(GetPathwayDefaultApplicationRequest, null);
        }
        
        /// <remarks/>
        public void GetPathwayDefaultApplicationAsync(GetPathwayDefaultApplicationRequestType GetPathwayDefaultApplicationRequest, object userState) {
            if ((this.GetPathwayDefaultApplicationOperationCompleted == null)) {
                this.GetPathwayDefaultApplicationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPathwayDefaultApplicationOperationCompleted);
            }
            this.InvokeAsync("GetPathwayDefaultApplication", new object[] {
                        GetPathwayDefaultApplicationRequest}, this.GetPathwayDefaultApplicationOperationCompleted, userState);
        }
        
        private void OnGetPathwayDefaultApplicationOperationCompleted(object arg) {
            if ((this.GetPathwayDefaultApplicationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPathwayDefaultApplicationCompleted(this, new GetPathwayDefaultApplicationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/SetPathwayDefaultApplication", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetPathwayDefaultApplicationResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public SetPathwayDefaultApplicationResponseType SetPathwayDefaultApplication([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] SetPathwayDefaultApplicationRequestType SetPathwayDefaultApplicationRequest) {
            object[] results = this.Invoke("SetPathwayDefaultApplication", new object[] {
                        SetPathwayDefaultApplicationRequest});
            return ((SetPathwayDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetPathwayDefaultApplication(SetPathwayDefaultApplicationRequestType SetPathwayDefaultApplicationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetPathwayDefaultApplication", new object[] {
                        SetPathwayDefaultApplicationRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public SetPathwayDefaultApplicationResponseType EndSetPathwayDefaultApplication(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SetPathwayDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void SetPathwayDefaultApplicationAsync(SetPathwayDefaultApplicationRequestType SetPathwayDefaultApplicationRequest) {
            this.SetPathwayDefaultApplicationAsync(SetPathwayDefaultApplicationRequest, null);
        }
        
        /// <remarks/>
        public void SetPathwayDefaultApplicationAsync(SetPathwayDefaultApplicationRequestType SetPathwayDefaultApplicationRequest, object userState) {
            if ((this.SetPathwayDefaultApplicationOperationCompleted == null)) {
                this.SetPathwayDefaultApplicationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPathwayDefaultApplicationOperationCompleted);
            }
            this.InvokeAsync("SetPathwayDefaultApplication", new object[] {
                        SetPathwayDefaultApplicationRequest}, this.SetPathwayDefaultApplicationOperationCompleted, userState);
        }
        
        private void OnSetPathwayDefaultApplicationOperationCompleted(object arg) {
            if ((this.SetPathwayDefaultApplicationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPathwayDefaultApplicationCompleted(this, new SetPathwayDefaultApplicationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/GetDADHDefaultApplication", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDADHDefaultApplicationResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public GetDADHDefaultApplicationResponseType GetDADHDefaultApplication([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] GetDADHDefaultApplicationRequestType GetDADHDefaultApplicationRequest) {
            object[] results = this.Invoke("GetDADHDefaultApplication", new object[] {
                        GetDADHDefaultApplicationRequest});
            return ((GetDADHDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDADHDefaultApplication(GetDADHDefaultApplicationRequestType GetDADHDefaultApplicationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDADHDefaultApplication", new object[] {
                        GetDADHDefaultApplicationRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetDADHDefaultApplicationResponseType EndGetDADHDefaultApplication(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetDADHDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void GetDADHDefaultApplicationAsync(GetDADHDefaultApplicationRequestType GetDADHDefaultApplicationRequest) {
            this.GetDADHDefaultApplicationAsync(GetDADHDefaultApplicationRequest, null);
        }
        
        /// <remarks/>
        public void GetDADHDefaultApplicationAsync(GetDADHDefaultApplicationRequestType GetDADHDefaultApplicationRequest, object userState) {
            if ((this.GetDADHDefaultApplicationOperationCompleted == null)) {
                this.GetDADHDefaultApplicationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDADHDefaultApplicationOperationCompleted);
            }
            this.InvokeAsync("GetDADHDefaultApplication", new object[] {
                        GetDADHDefaultApplicationRequest}, this.GetDADHDefaultApplicationOperationCompleted, userState);
        }
        
        private void OnGetDADHDefaultApplicationOperationCompleted(object arg) {
            if ((this.GetDADHDefaultApplicationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDADHDefaultApplicationCompleted(this, new GetDADHDefaultApplicationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Security")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/SetDADHDefaultApplication", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetDADHDefaultApplicationResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public SetDADHDefaultApplicationResponseType SetDADHDefaultApplication([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] SetDADHDefaultApplicationRequestType SetDADHDefaultApplicationRequest) {
            object[] results = this.Invoke("SetDADHDefaultApplication", new object[] {
                        SetDADHDefaultApplicationRequest});
            return ((SetDADHDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetDADHDefaultApplication(SetDADHDefaultApplicationRequestType SetDADHDefaultApplicationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDADHDefaultApplication", new object[] {
                        SetDADHDefaultApplicationRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public SetDADHDefaultApplicationResponseType EndSetDADHDefaultApplication(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SetDADHDefaultApplicationResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void SetDADHDefaultApplicationAsync(SetDADHDefaultApplicationRequestType SetDADHDefaultApplicationRequest) {
            this.SetDADHDefaultApplicationAsync(SetDADHDefaultApplicationRequest, null);
        }
        
        /// <remarks/>
        public void SetDADHDefaultApplicationAsync(SetDADHDefaultApplicationRequestType SetDADHDefaultApplicationRequest, object userState) {
            if ((this.SetDADHDefaultApplicationOperationCompleted == null)) {
                this.SetDADHDefaultApplicationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDADHDefaultApplicationOperationCompleted);
            }
            this.InvokeAsync("SetDADHDefaultApplication", new object[] {
                        SetDADHDefaultApplicationRequest}, this.SetDADHDefaultApplicationOperationCompleted, userState);
        }
        
        private void OnSetDADHDefaultApplicationOperationCompleted(object arg) {
            if ((this.SetDADHDefaultApplicationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDADHDefaultApplicationCompleted(this, new SetDADHDefaultApplicationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("To", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ReplyTo")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MessageID", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RelatesTo", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Action", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1/GetInteraceVersion", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetInterfaceVersionResponse", Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")]
        public GetInterfaceVersionResponseType GetInterfaceVersion([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xml.namespaces.xerox.com/enterprise/XConfig-UI/1")] GetInterfaceVersionRequestType GetInterfaceVersionRequest) {
            object[] results = this.Invoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest});
            return ((GetInterfaceVersionResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInterfaceVersion(GetInterfaceVersionRequestType GetInterfaceVersionRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetInterfaceVersionResponseType EndGetInterfaceVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetInterfaceVersionResponseType)(results[0]));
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
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

#pragma warning restore 1591
