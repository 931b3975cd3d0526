using System.Collections.Generic;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// A directory that users are imported from and checked against; the attributes name the
    /// directory fields that fill the user's credentials.
    /// </summary>
    public class AdConfig
    {
        public CredentialSource Source { get; set; }

        public LdapType Type { get; set; }

        public string Domain { get; set; }

        public string Directory { get; set; }

        public List<string> Directories { get; set; }

        public Credentials Credentials { get; set; }

        public List<string> Groups { get; set; }

        public string UserFilter { get; set; }

        public bool ImportIncompleteUsers { get; set; }

        public string CardAttribute { get; set; }

        public string PinAttribute { get; set; }

        public string AliasAttribute { get; set; }

        public string DepartmentAttribute { get; set; }

        public string HomeFolderAttribute { get; set; }

        public string ExternalIdAttribute { get; set; }

        public string DefaultProjectAttribute { get; set; }

        public AdConfig()
        {
            Directories = new List<string>();
            Credentials = new Credentials();
            Groups = new List<string>();
        }

        /// <summary>
        /// A copy that shares nothing with this one (its credentials and lists are copies too).
        /// </summary>
        public AdConfig Clone()
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AdConfig>(Newtonsoft.Json.JsonConvert.SerializeObject(this));
        }

        public bool IsConfigured()
        {
            return !string.IsNullOrEmpty(Domain);
        }
    }
}
