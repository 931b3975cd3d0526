/*
 * Pairs a group name with its Dn: an LDAP DN or a Google group Id.
 */
namespace ZenmeBex.Web.UserImport
{
    public class ImportedGroup
    {
        public string Name { get; set; }

        public string Dn { get; set; }

        public ImportedGroup (string dn, string name)
        {
            this.Dn = dn;
            this.Name = name;
        }
    }
}
