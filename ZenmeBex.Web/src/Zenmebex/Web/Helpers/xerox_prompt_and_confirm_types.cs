namespace ZenmeBex.Web.Helpers {
    // The two types of the Xerox smart_auth answer (xerox_prompt_and_confirm_wsdl.cs) that the
    // generated file lacks, with the members the callers use.

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public class ConfirmType {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xerox.com/webservices/office/smart_auth/1")]
    public class AccessAllowedType {

        public string AcctAcctID { get; set; }

        public string AcctUserID { get; set; }

        public string NetworkUserName { get; set; }

        public string NetworkPassword { get; set; }

        public string EmailAddress { get; set; }
    }
}
