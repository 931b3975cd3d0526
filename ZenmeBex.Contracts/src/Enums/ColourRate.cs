/*
 * Colour rates numbered 0 to 2, with BlackAndWhite as the default value.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum ColourRate
    {
        BlackAndWhite,

        Reduced,

        Standard
    }
}
