using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum Vendors
    {
        /// <summary>
        /// Device families; both the device app and the protocol depend on this value.
        /// </summary>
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

        Konica_Minolta = KM,

        KonicaCz = 11,

        Emcl = 12,

        Ricoh = 13,

        Kyosera = 14,

        Kyosera_FS = 15,

        Sharp = 16,

        Hp_Pull = 17,

        KonikaMinolta = KM,

        // Names the web application (016) uses.
        Konica = KM,

        Generic = NetworkDevice,

        EpsonLfp = 18,

        Hp = HewlettPackard,

        Hp3 = HewlettPackardPro,

        KonicaMinolta = KM,

        Kyocera = Kyosera,

        Canon = 19,

        // Names the HP side of the web application (016) uses.
        HpEnterprise = HewlettPackard,

        HpProfessional = HewlettPackardPro,

        HP = HewlettPackard,

        HPPRO = HewlettPackardPro,

        KonicaMinoltaMan = KM,

        Oce = 20,

        // Names the device list (016 DeviceController) uses.
        Local = LocalDevice,

        KonikaBizhub = KM,

        KonikaBizhubUnlicensed = 21
    }
}
