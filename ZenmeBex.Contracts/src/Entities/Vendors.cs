/*
 * Device vendors, marked LocalizableEnum. None is implicitly 10, not 0, so the default value of
 * this type is Xerox.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum Vendors
    {
        Xerox,

        NetworkDevice,

        LocalDevice,

        Fiery,

        KM,

        Develop,

        HewlettPackard,

        HewlettPackardPro,

        Lexmark,

        Epson,

        None,

        /// <summary>
        /// None ends the implicit run at 10, so KonicaCz = 11 continues it without a gap.
        /// </summary>
        KonicaCz = 11,

        Emcl = 12,

        Ricoh = 13,

        Kyocera = 14,

        Kyosera_FS = 15,

        Sharp = 16,

        Hp_Pull = 17,

        EpsonLfp = 18,

        Canon = 19,

        Oce = 20,

        KonikaBizhubUnlicensed = 21,

        Konica = 22
    }
}
