/*
 * Directory server kinds, marked LocalizableEnum, with ActiveDirectory as 0.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum LdapType
    {
        ActiveDirectory,

        OpenLdap,

        /// <summary>
        /// LotusDomino is implicitly 2, so Nds = 3 continues without a gap.
        /// </summary>
        LotusDomino,

        // Kinds the web application (016) uses.
        Nds = 3,

        Google = 4,

        Oauth2 = 5
    }
}
