/*
 * Print delivery protocols, marked LocalizableEnum. Auto is 0 and is therefore the default value.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum DeliveryType
    {
        Auto,

        Ws,

        Ipp,

        IppNoChunk,

        Ipps,

        JetDirect,

        Lpr,

        Spool3X,

        ThinPrint
    }
}
