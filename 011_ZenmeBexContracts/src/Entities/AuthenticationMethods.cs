using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// The "And" members need both factors to succeed, while the "Or" members accept either one.
    /// </summary>
    [LocalizableEnum]
    public enum AuthenticationMethods
    {
        NoAuthentication,

        Pin,

        LoginAndPassword,

        SingleSignOn,

        Card,

        CardOrPin,

        CardAndPin,

        CardOrLoginAndPassword,

        CardAndLoginAndPassword,

        ExternalAuthentication,

        Login = LoginAndPassword,

        PinCode = Pin,

        KonicaMinoltaNative = 10,

        // Names the web application (016) uses.
        None = NoAuthentication,

        Anonymous = NoAuthentication,

        Visitor = NoAuthentication,

        CardOnly = Card,

        ComplexCard = CardOrPin,

        Complex = CardAndPin,

        CardOrLogin = CardOrLoginAndPassword,

        CardPlusPassword = CardOrLoginAndPassword,

        CardAndLogin = CardAndLoginAndPassword,

        ComplexPassword = CardAndLoginAndPassword,

        LoginOrPin = 11,

        UserList = 12,

        // Name the Xerox on-box user list (016 Helpers/Xerox/XmlStructs) uses.
        PIN1 = Pin,

        // Names the Xerox sign-in set-up (016 Helpers/Xerox/XsaInstaller) uses.
        MixedCard = CardOrPin,

        External = ExternalAuthentication,

        WebSecurity = ExternalAuthentication,

        DeviceAuthentication = 14,

        IdCard = 15,

        Nfc = 16,

        XeroxProxMd = 17,
    }
}
