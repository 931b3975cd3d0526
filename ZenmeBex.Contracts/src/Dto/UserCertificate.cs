/*
 * Pairs a user's certificate, held as text, with its password.
 */
namespace ZenmeBex.Contracts.Dto
{
    public class UserCertificate
    {
        public string Certificate { get; set; }

        public string Password { get; set; }
    }
}
