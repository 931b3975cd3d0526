/*
 * Internal two-value side marker: Left is 0 and Right is 1.
 */
namespace ZenmeBex.Contracts.Conversion
{
    internal enum Direction
    {
        Left,

        Right
    }
}
