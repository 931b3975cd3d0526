/*
 * Keeps only the credentials of one type and splits them into a first entry and the rest. Password
 * types get a masked input type.
 */
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class CredentialsModel
    {
        public IEnumerable<Credential> Credentials { get; set; }

        public CredentialType Type { get; set; }

        public CredentialsModel(IEnumerable<Credential> credentials, CredentialType type)
        {
            Credentials = credentials.Where(e => e.Type == type);
            Type = type;
        }

        /// <summary>
        /// With no matching credential, this returns a new credential of this type with an empty
        /// value instead of null.
        /// </summary>
        public Credential First() => Credentials.FirstOrDefault() ?? new Credential(Type, "");

        /// <summary>
        /// Skip(1) on an empty sequence is already empty, so both branches give the same result for
        /// zero items.
        /// </summary>
        public IEnumerable<Credential> NextItems() => Credentials.Count() > 0 ? Credentials.Skip(1) : Credentials;

        public string InputType() => Type == CredentialType.Password ? "password" : "text";
    }
}
