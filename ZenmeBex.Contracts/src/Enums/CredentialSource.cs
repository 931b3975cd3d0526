/*
 * Credential sources: ZenmeBex is 0, Csv is 1, and Ldap0 to Ldap9 take 2 to 11.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum CredentialSource
    {
        ZenmeBex,

        Csv,

        Ldap0,

        Ldap1,

        Ldap2,

        Ldap3,

        Ldap4,

        Ldap5,

        Ldap6,

        Ldap7,

        Ldap8,

        Ldap9
    }
}
