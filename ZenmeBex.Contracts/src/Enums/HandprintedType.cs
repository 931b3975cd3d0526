/*
 * Handprinted field layouts, explicitly numbered 0 to 7 in order, with SimpleText as 0.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum HandprintedType
    {
        SimpleText = 0,

        UnderlinedText = 1,

        TextInFrame = 2,

        GrayBoxes = 3,

        CharBoxSeries = 4,

        SimpleComb = 5,

        CombInFrame = 6,

        PartitionedFrame = 7
    }
}
