/*
 * Texture kinds: Full (0), Background (1) and Stamp (2), marked LocalizableEnum.
 */
namespace ZenmeBex.Contracts.Entities
{
    [ZenmeBex.Contracts.Utils.LocalizableEnum]
    public enum TextureTypes
    {
        Full,

        Background,

        Stamp
    }
}
