/*
 * Card assignment choices; DeviceAuthentication is 0 and so the default value.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum CardAssignmentMethod
    {
        DeviceAuthentication,

        Deny,

        Pin,

        LoginAndPassword
    }
}
