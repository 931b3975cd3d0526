/*
 * Horizontal placement; Left, at zero, is the default value.
 */
namespace ZenmeBex.Ocr.Model
{
    public enum HAlignment
    {
        Left,
        Center,
        Right,
    }
}
