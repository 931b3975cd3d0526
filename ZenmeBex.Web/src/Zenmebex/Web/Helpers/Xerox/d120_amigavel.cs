using Microsoft.Web.Services3;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ZenmeBex.Web.Helpers.Xerox
{

[GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[WebServiceBindingAttribute(Name = "AccessConfig", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
public class AccessConfigService : WebServicesClientProtocol
{

    private System.Threading.SendOrPostCallback GetInterfaceVersionOperationCompleted;

    private System.Threading.SendOrPostCallback GetAccessConfigInfoOperationCompleted;

    private SecurityHeaderType securityField;

    private System.Threading.SendOrPostCallback SetAccessConfigInfoOperationCompleted;

    private System.Threading.SendOrPostCallback GetAccountingMethodConfigurationOperationCompleted;

    private System.Threading.SendOrPostCallback SetAccountingMethodConfigurationOperationCompleted;

    private System.Threading.SendOrPostCallback GetAccessConfigurationOperationCompleted;

    private System.Threading.SendOrPostCallback SetAccessConfigurationOperationCompleted;

    private System.Threading.SendOrPostCallback GetApplicationFeatureAccessConfigInfoOperationCompleted;

    private System.Threading.SendOrPostCallback SetApplicationFeatureAccessConfigInfoOperationCompleted;

    public AccessConfigService()
    {
        this.Url = "http://localhost/webservices/office/accessconfig/1";
    }

    public SecurityHeaderType Security
    {
        get
        {
            return this.securityField;
        }
        set
        {
            this.securityField = value;
        }
    }

    public event GetInterfaceVersionCompletedEventHandler GetInterfaceVersionCompleted;

    public event GetAccessConfigInfoCompletedEventHandler GetAccessConfigInfoCompleted;

    public event SetAccessConfigInfoCompletedEventHandler SetAccessConfigInfoCompleted;

    public event GetAccountingMethodConfigurationCompletedEventHandler GetAccountingMethodConfigurationCompleted;

    public event SetAccountingMethodConfigurationCompletedEventHandler SetAccountingMethodConfigurationCompleted;

    public event GetAccessConfigurationCompletedEventHandler GetAccessConfigurationCompleted;

    public event SetAccessConfigurationCompletedEventHandler SetAccessConfigurationCompleted;

    public event GetApplicationFeatureAccessConfigInfoCompletedEventHandler GetApplicationFeatureAccessConfigInfoCompleted;

    public event SetApplicationFeatureAccessConfigInfoCompletedEventHandler SetApplicationFeatureAccessConfigInfoCompleted;

    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/GetInterfaceVersion", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("InterfaceVersion", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public InterfaceVersion GetInterfaceVersion([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] GetInterfaceVersionRequest GetInterfaceVersionRequest)
    {
        object[] results = this.Invoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest});
        return ((InterfaceVersion)(results[0]));
    }

    public System.IAsyncResult BeginGetInterfaceVersion(GetInterfaceVersionRequest GetInterfaceVersionRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest}, callback, asyncState);
    }

    public InterfaceVersion EndGetInterfaceVersion(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((InterfaceVersion)(results[0]));
    }

    public void GetInterfaceVersionAsync(GetInterfaceVersionRequest GetInterfaceVersionRequest)
    {
        this.GetInterfaceVersionAsync(GetInterfaceVersionRequest, null);
    }

    public void GetInterfaceVersionAsync(GetInterfaceVersionRequest GetInterfaceVersionRequest, object userState)
    {
        if ((this.GetInterfaceVersionOperationCompleted == null))
        {
            this.GetInterfaceVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInterfaceVersionOperationCompleted);
        }
        this.InvokeAsync("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest}, this.GetInterfaceVersionOperationCompleted, userState);
    }

    private void OnGetInterfaceVersionOperationCompleted(object arg)
    {
        if ((this.GetInterfaceVersionCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetInterfaceVersionCompleted(this, new GetInterfaceVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/GetAccessConfigInfo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlArrayAttribute("GetAccessConfigInfoResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    [return: XmlArrayItemAttribute("element", IsNullable = false)]
    public GetAccessConfigInfoResponseElement[] GetAccessConfigInfo([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] GetAccessConfigInfoRequest GetAccessConfigInfoRequest)
    {
        object[] results = this.Invoke("GetAccessConfigInfo", new object[] {
                        GetAccessConfigInfoRequest});
        return ((GetAccessConfigInfoResponseElement[])(results[0]));
    }

    public System.IAsyncResult BeginGetAccessConfigInfo(GetAccessConfigInfoRequest GetAccessConfigInfoRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetAccessConfigInfo", new object[] {
                        GetAccessConfigInfoRequest}, callback, asyncState);
    }

    public GetAccessConfigInfoResponseElement[] EndGetAccessConfigInfo(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((GetAccessConfigInfoResponseElement[])(results[0]));
    }

    public void GetAccessConfigInfoAsync(GetAccessConfigInfoRequest GetAccessConfigInfoRequest)
    {
        this.GetAccessConfigInfoAsync(GetAccessConfigInfoRequest, null);
    }

    public void GetAccessConfigInfoAsync(GetAccessConfigInfoRequest GetAccessConfigInfoRequest, object userState)
    {
        if ((this.GetAccessConfigInfoOperationCompleted == null))
        {
            this.GetAccessConfigInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccessConfigInfoOperationCompleted);
        }
        this.InvokeAsync("GetAccessConfigInfo", new object[] {
                        GetAccessConfigInfoRequest}, this.GetAccessConfigInfoOperationCompleted, userState);
    }

    private void OnGetAccessConfigInfoOperationCompleted(object arg)
    {
        if ((this.GetAccessConfigInfoCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetAccessConfigInfoCompleted(this, new GetAccessConfigInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapHeaderAttribute("Security")]
    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/SetAccessConfigInfo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("VoidResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public VoidResponse SetAccessConfigInfo([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] SetAccessConfigInfoRequest SetAccessConfigInfoRequest)
    {
        object[] results = this.Invoke("SetAccessConfigInfo", new object[] {
                        SetAccessConfigInfoRequest});
        return ((VoidResponse)(results[0]));
    }

    public System.IAsyncResult BeginSetAccessConfigInfo(SetAccessConfigInfoRequest SetAccessConfigInfoRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SetAccessConfigInfo", new object[] {
                        SetAccessConfigInfoRequest}, callback, asyncState);
    }

    public VoidResponse EndSetAccessConfigInfo(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((VoidResponse)(results[0]));
    }

    public void SetAccessConfigInfoAsync(SetAccessConfigInfoRequest SetAccessConfigInfoRequest)
    {
        this.SetAccessConfigInfoAsync(SetAccessConfigInfoRequest, null);
    }

    public void SetAccessConfigInfoAsync(SetAccessConfigInfoRequest SetAccessConfigInfoRequest, object userState)
    {
        if ((this.SetAccessConfigInfoOperationCompleted == null))
        {
            this.SetAccessConfigInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetAccessConfigInfoOperationCompleted);
        }
        this.InvokeAsync("SetAccessConfigInfo", new object[] {
                        SetAccessConfigInfoRequest}, this.SetAccessConfigInfoOperationCompleted, userState);
    }

    private void OnSetAccessConfigInfoOperationCompleted(object arg)
    {
        if ((this.SetAccessConfigInfoCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetAccessConfigInfoCompleted(this, new SetAccessConfigInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/GetAccountingMethodConfiguration", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("GetAccountingMethodConfigurationResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public GetAccountingMethodConfigurationResponseType GetAccountingMethodConfiguration([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] VoidRequest VoidRequest)
    {
        object[] results = this.Invoke("GetAccountingMethodConfiguration", new object[] {
                        VoidRequest});
        return ((GetAccountingMethodConfigurationResponseType)(results[0]));
    }

    public System.IAsyncResult BeginGetAccountingMethodConfiguration(VoidRequest VoidRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetAccountingMethodConfiguration", new object[] {
                        VoidRequest}, callback, asyncState);
    }

    public GetAccountingMethodConfigurationResponseType EndGetAccountingMethodConfiguration(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((GetAccountingMethodConfigurationResponseType)(results[0]));
    }

    public void GetAccountingMethodConfigurationAsync(VoidRequest VoidRequest)
    {
        this.GetAccountingMethodConfigurationAsync(VoidRequest, null);
    }

    public void GetAccountingMethodConfigurationAsync(VoidRequest VoidRequest, object userState)
    {
        if ((this.GetAccountingMethodConfigurationOperationCompleted == null))
        {
            this.GetAccountingMethodConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountingMethodConfigurationOperationCompleted);
        }
        this.InvokeAsync("GetAccountingMethodConfiguration", new object[] {
                        VoidRequest}, this.GetAccountingMethodConfigurationOperationCompleted, userState);
    }

    private void OnGetAccountingMethodConfigurationOperationCompleted(object arg)
    {
        if ((this.GetAccountingMethodConfigurationCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetAccountingMethodConfigurationCompleted(this, new GetAccountingMethodConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapHeaderAttribute("Security")]
    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/SetAccountingMethodConfiguration", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("VoidResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public VoidResponse SetAccountingMethodConfiguration([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] SetAccountingMethodConfigurationRequestType SetAccountingMethodConfigurationRequest)
    {
        object[] results = this.Invoke("SetAccountingMethodConfiguration", new object[] {
                        SetAccountingMethodConfigurationRequest});
        return ((VoidResponse)(results[0]));
    }

    public System.IAsyncResult BeginSetAccountingMethodConfiguration(SetAccountingMethodConfigurationRequestType SetAccountingMethodConfigurationRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SetAccountingMethodConfiguration", new object[] {
                        SetAccountingMethodConfigurationRequest}, callback, asyncState);
    }

    public VoidResponse EndSetAccountingMethodConfiguration(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((VoidResponse)(results[0]));
    }

    public void SetAccountingMethodConfigurationAsync(SetAccountingMethodConfigurationRequestType SetAccountingMethodConfigurationRequest)
    {
        this.SetAccountingMethodConfigurationAsync(SetAccountingMethodConfigurationRequest, null);
    }

    public void SetAccountingMethodConfigurationAsync(SetAccountingMethodConfigurationRequestType SetAccountingMethodConfigurationRequest, object userState)
    {
        if ((this.SetAccountingMethodConfigurationOperationCompleted == null))
        {
            this.SetAccountingMethodConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetAccountingMethodConfigurationOperationCompleted);
        }
        this.InvokeAsync("SetAccountingMethodConfiguration", new object[] {
                        SetAccountingMethodConfigurationRequest}, this.SetAccountingMethodConfigurationOperationCompleted, userState);
    }

    private void OnSetAccountingMethodConfigurationOperationCompleted(object arg)
    {
        if ((this.SetAccountingMethodConfigurationCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetAccountingMethodConfigurationCompleted(this, new SetAccountingMethodConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/GetAccessConfiguration", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("GetAccessConfigurationResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public GetAccessConfigurationResponseType GetAccessConfiguration([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] VoidRequest GetAccessConfigurationVoidRequest)
    {
        object[] results = this.Invoke("GetAccessConfiguration", new object[] {
                        GetAccessConfigurationVoidRequest});
        return ((GetAccessConfigurationResponseType)(results[0]));
    }

    public System.IAsyncResult BeginGetAccessConfiguration(VoidRequest GetAccessConfigurationVoidRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetAccessConfiguration", new object[] {
                        GetAccessConfigurationVoidRequest}, callback, asyncState);
    }

    public GetAccessConfigurationResponseType EndGetAccessConfiguration(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((GetAccessConfigurationResponseType)(results[0]));
    }

    public void GetAccessConfigurationAsync(VoidRequest GetAccessConfigurationVoidRequest)
    {
        this.GetAccessConfigurationAsync(GetAccessConfigurationVoidRequest, null);
    }

    public void GetAccessConfigurationAsync(VoidRequest GetAccessConfigurationVoidRequest, object userState)
    {
        if ((this.GetAccessConfigurationOperationCompleted == null))
        {
            this.GetAccessConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccessConfigurationOperationCompleted);
        }
        this.InvokeAsync("GetAccessConfiguration", new object[] {
                        GetAccessConfigurationVoidRequest}, this.GetAccessConfigurationOperationCompleted, userState);
    }

    private void OnGetAccessConfigurationOperationCompleted(object arg)
    {
        if ((this.GetAccessConfigurationCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetAccessConfigurationCompleted(this, new GetAccessConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapHeaderAttribute("Security")]
    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/SetAccessConfiguration", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("VoidResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public VoidResponse SetAccessConfiguration([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] SetAccessConfigurationRequestType SetAccessConfigurationRequest)
    {
        object[] results = this.Invoke("SetAccessConfiguration", new object[] {
                        SetAccessConfigurationRequest});
        return ((VoidResponse)(results[0]));
    }

    public System.IAsyncResult BeginSetAccessConfiguration(SetAccessConfigurationRequestType SetAccessConfigurationRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SetAccessConfiguration", new object[] {
                        SetAccessConfigurationRequest}, callback, asyncState);
    }

    public VoidResponse EndSetAccessConfiguration(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((VoidResponse)(results[0]));
    }

    public void SetAccessConfigurationAsync(SetAccessConfigurationRequestType SetAccessConfigurationRequest)
    {
        this.SetAccessConfigurationAsync(SetAccessConfigurationRequest, null);
    }

    public void SetAccessConfigurationAsync(SetAccessConfigurationRequestType SetAccessConfigurationRequest, object userState)
    {
        if ((this.SetAccessConfigurationOperationCompleted == null))
        {
            this.SetAccessConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetAccessConfigurationOperationCompleted);
        }
        this.InvokeAsync("SetAccessConfiguration", new object[] {
                        SetAccessConfigurationRequest}, this.SetAccessConfigurationOperationCompleted, userState);
    }

    private void OnSetAccessConfigurationOperationCompleted(object arg)
    {
        if ((this.SetAccessConfigurationCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetAccessConfigurationCompleted(this, new SetAccessConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/GetApplicationFeatureAccessConfigInfo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlArrayAttribute("GetApplicationFeatureAccessConfigInfoResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    [return: XmlArrayItemAttribute("element", IsNullable = false)]
    public GetApplicationFeatureAccessConfigInfoResponseElement[] GetApplicationFeatureAccessConfigInfo([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] GetApplicationFeatureAccessConfigInfoRequest GetApplicationFeatureAccessConfigInfoRequest)
    {
        object[] results = this.Invoke("GetApplicationFeatureAccessConfigInfo", new object[] {
                        GetApplicationFeatureAccessConfigInfoRequest});
        return ((GetApplicationFeatureAccessConfigInfoResponseElement[])(results[0]));
    }

    public System.IAsyncResult BeginGetApplicationFeatureAccessConfigInfo(GetApplicationFeatureAccessConfigInfoRequest GetApplicationFeatureAccessConfigInfoRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetApplicationFeatureAccessConfigInfo", new object[] {
                        GetApplicationFeatureAccessConfigInfoRequest}, callback, asyncState);
    }

    public GetApplicationFeatureAccessConfigInfoResponseElement[] EndGetApplicationFeatureAccessConfigInfo(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((GetApplicationFeatureAccessConfigInfoResponseElement[])(results[0]));
    }

    public void GetApplicationFeatureAccessConfigInfoAsync(GetApplicationFeatureAccessConfigInfoRequest GetApplicationFeatureAccessConfigInfoRequest)
    {
        this.GetApplicationFeatureAccessConfigInfoAsync(GetApplicationFeatureAccessConfigInfoRequest, null);
    }

    public void GetApplicationFeatureAccessConfigInfoAsync(GetApplicationFeatureAccessConfigInfoRequest GetApplicationFeatureAccessConfigInfoRequest, object userState)
    {
        if ((this.GetApplicationFeatureAccessConfigInfoOperationCompleted == null))
        {
            this.GetApplicationFeatureAccessConfigInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationFeatureAccessConfigInfoOperationCompleted);
        }
        this.InvokeAsync("GetApplicationFeatureAccessConfigInfo", new object[] {
                        GetApplicationFeatureAccessConfigInfoRequest}, this.GetApplicationFeatureAccessConfigInfoOperationCompleted, userState);
    }

    private void OnGetApplicationFeatureAccessConfigInfoOperationCompleted(object arg)
    {
        if ((this.GetApplicationFeatureAccessConfigInfoCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetApplicationFeatureAccessConfigInfoCompleted(this, new GetApplicationFeatureAccessConfigInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapHeaderAttribute("Security")]
    [SoapDocumentMethodAttribute("http://www.xerox.com/webservices/office/accessconfig/1/SetApplicationFeatureAccessConfigInfo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
    [return: XmlElementAttribute("VoidResponse", Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
    public VoidResponse SetApplicationFeatureAccessConfigInfo([XmlElementAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")] SetApplicationFeatureAccessConfigInfoRequest SetApplicationFeatureAccessConfigInfoRequest)
    {
        object[] results = this.Invoke("SetApplicationFeatureAccessConfigInfo", new object[] {
                        SetApplicationFeatureAccessConfigInfoRequest});
        return ((VoidResponse)(results[0]));
    }

    public System.IAsyncResult BeginSetApplicationFeatureAccessConfigInfo(SetApplicationFeatureAccessConfigInfoRequest SetApplicationFeatureAccessConfigInfoRequest, System.AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SetApplicationFeatureAccessConfigInfo", new object[] {
                        SetApplicationFeatureAccessConfigInfoRequest}, callback, asyncState);
    }

    public VoidResponse EndSetApplicationFeatureAccessConfigInfo(System.IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return ((VoidResponse)(results[0]));
    }

    public void SetApplicationFeatureAccessConfigInfoAsync(SetApplicationFeatureAccessConfigInfoRequest SetApplicationFeatureAccessConfigInfoRequest)
    {
        this.SetApplicationFeatureAccessConfigInfoAsync(SetApplicationFeatureAccessConfigInfoRequest, null);
    }

    public void SetApplicationFeatureAccessConfigInfoAsync(SetApplicationFeatureAccessConfigInfoRequest SetApplicationFeatureAccessConfigInfoRequest, object userState)
    {
        if ((this.SetApplicationFeatureAccessConfigInfoOperationCompleted == null))
        {
            this.SetApplicationFeatureAccessConfigInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetApplicationFeatureAccessConfigInfoOperationCompleted);
        }
        this.InvokeAsync("SetApplicationFeatureAccessConfigInfo", new object[] {
                        SetApplicationFeatureAccessConfigInfoRequest}, this.SetApplicationFeatureAccessConfigInfoOperationCompleted, userState);
    }

    private void OnSetApplicationFeatureAccessConfigInfoOperationCompleted(object arg)
    {
        if ((this.SetApplicationFeatureAccessConfigInfoCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetApplicationFeatureAccessConfigInfoCompleted(this, new SetApplicationFeatureAccessConfigInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    public new void CancelAsync(object userState)
    {
        base.CancelAsync(userState);
    }
}

[GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
public partial class SetApplicationFeatureAccessConfigInfoRequest  {
    
    private string applicationNameField;
    
    private string featureNameField;
    
    private AccessConfigInfo accessInfoField;
    
    public string ApplicationName {
        get {
            return this.applicationNameField;
        }
        set {
            this.applicationNameField = value;
        }
    }
    
    public string FeatureName {
        get {
            return this.featureNameField;
        }
        set {
            this.featureNameField = value;
        }
    }
    
    public AccessConfigInfo AccessInfo {
        get {
            return this.accessInfoField;
        }
        set {
            this.accessInfoField = value;
        }
    }
}

[GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
public partial class AccessConfigInfo {
    
    private AccessDisplayType accessDisplayField;
    
    private string allowUserListField;
    
    public AccessDisplayType AccessDisplay {
        get {
            return this.accessDisplayField;
        }
        set {
            this.accessDisplayField = value;
        }
    }
    
    public string AllowUserList {
        get {
            return this.allowUserListField;
        }
        set {
            this.allowUserListField = value;
        }
    }
}

[GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
public partial class GetApplicationFeatureAccessConfigInfoResponseElement  {
    
    private string applicationNameField;
    
    private string featureNameField;
    
    private AccessConfigInfo accessInfoField;
    
    public string ApplicationName {
        get {
            return this.applicationNameField;
        }
        set {
            this.applicationNameField = value;
        }
    }
    
    public string FeatureName {
        get {
            return this.featureNameField;
        }
        set {
            this.featureNameField = value;
        }
    }
    
    public AccessConfigInfo AccessInfo {
        get {
            return this.accessInfoField;
        }
        set {
            this.accessInfoField = value;
        }
    }
}

[GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "http://www.xerox.com/webservices/office/accessconfig/1")]
public partial class GetApplicationFeatureAccessConfigInfoRequest {
}

[GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
[XmlRootAttribute("Security", Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", IsNullable=false)]
public partial class SecurityHeaderType : SoapHeader {
    
    private System.Xml.XmlElement[] anyField;

    private System.Xml.XmlAttribute[] anyAttrField;

    [XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }

    [XmlAnyAttributeAttribute()]
    public System.Xml.XmlAttribute[] AnyAttr {
        get {
            return this.anyAttrField;
        }
        set {
            this.anyAttrField = value;
        }
    }
}
}
