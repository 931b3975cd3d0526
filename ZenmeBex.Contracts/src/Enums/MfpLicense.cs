/*
 * License levels a device can have, with NoLicense as zero.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum MfpLicense
    {
        NoLicense,
        Full,
        Print,
        Capture,
        NetworkDevice
    }
}
