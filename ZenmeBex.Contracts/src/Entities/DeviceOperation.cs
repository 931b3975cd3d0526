/*
 * Operations as distinct bit values 1, 2, 4 and 8, so an OR such as Copy | Scan (5) keeps each
 * part.
 */
namespace ZenmeBex.Contracts.Entities
{
    public enum DeviceOperation
    {
        Copy = 0x00000001,

        Print = 0x00000002,

        Scan = 0x00000004,

        Color = 0x00000008
    }
}
