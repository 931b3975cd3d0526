/*
 * Collects one user's data from any import source and turns it into a User entity. Its
 * identifiers, login names, contact data, cards and PIN become Credential entries tagged with the
 * source. The parameterless constructor starts every list empty and the source constructor chains
 * to it, so sources can add cards, aliases or groups without null checks. ToUser then reads these
 * lists and skips empty values through AddCredential.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.UserImport
{
    public class ImportedUser
    {
        public string Guid { get; set; }

        public string DistinguishedName { get; set; }

        public string Login { get; set; }

        public string GivenName { get; set; }

        public string Surname { get; set; }

        public string Department { get; set; }

        public string Password { get; set; }

        public string Email { get; set; }

        public string Pin { get; set; }

        public string HomeFolder { get; set; }

        public string ExternalId { get; set; }

        private string _defaultProject;
        public string DefaultProject
        {
            get { return _defaultProject; }
            // Every set stores whatever StringUtils.MaxLength returns for a limit of 16.
            set { _defaultProject = StringUtils.MaxLength(value, 16); }
        }

        public IList<string> Cards { get; set; }

        public IList<string> Aliases { get; set; }

        public IList<ImportedGroup> Groups { get; set; }

        public CredentialSource Source { get; set; }

        public ImportedUser()
        {
            Cards = new List<string>();
            Aliases = new List<string>();
            Groups = new List<ImportedGroup>();
        }

        public ImportedUser(CredentialSource source) : this()
        {
            Source = source;
        }

        public User ToUser(Department department, IList<Group> groups)
        {
            var user = new User
            {
                Name = GivenName,
                Surname = Surname,
                Department = department,
                Groups = groups
            };

            AddCredential(user, CredentialType.GUID, Guid, Source);
            AddCredential(user, CredentialType.DistinguishedName, DistinguishedName, Source);

            // The login credential is added even when Login is null or empty, unlike the other
            // fields, which AddCredential skips.
            user.Credentials.Add(new Credential(CredentialType.Login, Login) { Source = Source });
            AddCredential(user, CredentialType.Password, Password, Source);
            foreach (var alias in Aliases)
                AddCredential(user, CredentialType.Login, alias, Source);

            AddCredential(user, CredentialType.Email, Email, Source);
            AddCredential(user, CredentialType.HomeFolder, HomeFolder, Source);
            // Cards of two characters or fewer are dropped: "123" is imported, "12" is not.
            foreach (var card in this.Cards.Where(e => e.Length > 2))
                AddCredential(user, CredentialType.Card, card, Source);
            AddCredential(user, CredentialType.PIN, Pin, Source);

            AddCredential(user, CredentialType.ExternalId, ExternalId, Source);
            AddCredential(user, CredentialType.DefaultProject, DefaultProject, Source);

            return user;
        }



        /// <summary>
        /// Adds nothing for a null or empty value, so optional fields produce no blank credentials.
        /// </summary>
        protected static void AddCredential(User user, CredentialType type, string value, CredentialSource source)
        {
            if (!string.IsNullOrEmpty(value))
            {
                user.Credentials.Add(new Credential(type, value) { Source = source });
            }
        }
    }
}
