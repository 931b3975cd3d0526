/*
 * Card reader models; HPISC2 is explicitly 4, which matches its position.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum CardReaderType
    {
        Other,

        CZ208A,

        CE931A,

        CE983A,

        HPISC2 = 4
    }
}
