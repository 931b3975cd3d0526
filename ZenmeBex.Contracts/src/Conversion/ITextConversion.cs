/*
 * Contract for a conversion that turns one input string into an output string.
 */
namespace ZenmeBex.Contracts.Conversion
{
    public interface ITextConversion
    {
        string Convert(string input);
    }
}
