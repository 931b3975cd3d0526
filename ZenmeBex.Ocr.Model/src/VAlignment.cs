/*
 * Vertical placement; Top, at zero, is the default value.
 */
namespace ZenmeBex.Ocr.Model
{
    public enum VAlignment
    {
        Top,
        Center,
        Bottom,
    }
}
