/*
 * Hash choices for authentication, with None as the default value 0.
 */
namespace ZenmeBex.Contracts.Entities
{
    public enum AuthenticationHash
    {
        None,

        MD5,

        SHA1
    }
}
