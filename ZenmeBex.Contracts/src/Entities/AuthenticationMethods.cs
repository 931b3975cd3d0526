/*
 * Authentication methods, marked with LocalizableEnum from Utils. The first ten members take
 * implicit values 0 to 9.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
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

        /// <summary>
        /// ExternalAuthentication is implicitly 9, so the explicit 10 here continues the sequence
        /// without a gap.
        /// </summary>
        KonicaMinoltaNative = 10,

        LoginOrPin = 11,

        UserList = 12,

        Link = 13,

        DeviceAuthentication = 14,

        IdCard = 15,

        Nfc = 16,

        XeroxProxMd = 17,
    }
}
