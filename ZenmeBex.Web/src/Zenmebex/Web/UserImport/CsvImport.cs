/*
 * Holds one CSV row as plain strings. CsvSource maps rows onto it, then copies each field into an
 * ImportedUser and wraps Card in a one-item list.
 */
namespace ZenmeBex.Web.UserImport
{
    public class CsvImport
    {
        public string Login { get; set; }

        public string GivenName { get; set; }

        public string Surname { get; set; }

        public string Department { get; set; }

        public string Password { get; set; }

        public string Email { get; set; }

        public string Pin { get; set; }

        public string HomeFolder { get; set; }

        public string Card { get; set; }
    }
}
