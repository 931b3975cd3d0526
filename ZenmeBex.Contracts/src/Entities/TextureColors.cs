/*
 * Four texture colours, Blue (0) through Yellow (3), marked LocalizableEnum.
 */
namespace ZenmeBex.Contracts.Entities
{
    [ZenmeBex.Contracts.Utils.LocalizableEnum]
    public enum TextureColors
    {
        Blue,

        Green,

        Red,

        Yellow
    }
}
