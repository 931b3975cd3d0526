/*
 * Privacy cipher choices with explicit values 0 to 4; None is 0.
 */
namespace ZenmeBex.Contracts.Entities
{
    public enum PrivacyAlgorithm
    {
        None = 0,

        DES = 1,

        AES128 = 2,

        AES192 = 3,

        AES256 = 4
    }
}
