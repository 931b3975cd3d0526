/*
 * Paper input kinds numbered by position, with Undefined as 0 and ContinuousFanFold as 7.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum InputType
    {
        Undefined,

        Other,

        Unknown,

        SheetFeedAutoRemovableTray,

        SheetFeedAutoNonRemovableTray,

        SheetFeedManual,

        ContinuousRoll,

        ContinuousFanFold
    }
}
