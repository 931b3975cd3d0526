/*
 * Imports users from Active Directory. Connect checks the configured credentials against the first
 * non-empty directory. LoadUsers then searches every non-empty directory for enabled users and
 * maps each one to an ImportedUser, reading extra attributes from the underlying directory entry.
 * The current PrincipalContext is shared state: each search replaces it and keeps the old one
 * open, and Dispose closes them all, so Dispose belongs after LoadUsers.
 */
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net.Mail;

namespace ZenmeBex.Web.UserImport
{
    public class AdSource : IImportSource, IDisposable
    {
        public AdConfig Config { get; set; }

        public bool SupportDelete
        {
            get { return true; }
        }

        public bool ImportIncompleteUsers
        {
            get { return Config.ImportIncompleteUsers; }
        }

        public override string ToString()
        {
            return string.Format("AD {0}", Config.Domain);
        }

        /// <summary>
        /// Selects the stored credentials this source owns: those of type GUID whose Source equals
        /// the configured source.
        /// </summary>
        public Func<Credential, bool> Filter()
        {
            return e => e.Type == CredentialType.GUID && e.Source == Config.Source;
        }

        /// <summary>
        /// Users are keyed by their AD object GUID, which matches the GUID credentials that Filter
        /// selects.
        /// </summary>
        public string Identifier(ImportedUser user)
        {
            return user.Guid;
        }

        #region IDisposable Members

        private PrincipalContext context;

        private readonly List<PrincipalContext> retiredContexts = new List<PrincipalContext>();

        /// <summary>
        /// Closes the current context, if any, and every retired one, then empties the list.
        /// </summary>
        public void Dispose()
        {
            if (context != null)
            {
                context.Dispose();
            }
            foreach (PrincipalContext retired in retiredContexts)
            {
                retired.Dispose();
            }
            retiredContexts.Clear();
        }

        #endregion IDisposable Members

        #region IImportSource Members

        public void Connect()
        {
            // First throws when no directory is non-empty.
            string directory = Config.Directories.Where(e => !string.IsNullOrEmpty(e)).First();
            context = new PrincipalContext(ContextType.Domain, Config.Domain, directory,
                ContextOptions.SimpleBind, Config.Credentials.Login, Config.Credentials.Password);
            try
            {
                // The login is looked up as a check; any exception it throws is rethrown as
                // ConnectionException.
                UserPrincipal.FindByIdentity(context, Config.Credentials.Login);
            }
            catch (Exception ex)
            {
                throw new ConnectionException("Error during connection to AD", ex);
            }
        }

        public List<ImportedUser> LoadUsers()
        {
            // Results from all directories are concatenated with no duplicate removal, so a user
            // found under two listed directories yields two entries.
            List<Principal> result = new List<Principal>();

            foreach (string dir in Config.Directories.Where(e => !string.IsNullOrEmpty(e)))
            {
                result.AddRange(SearchInAd(dir));
            }

            List<ImportedUser> importedUsers = new List<ImportedUser>();
            // Each principal is cast to UserPrincipal, the type of the query SearchInAd runs.
            foreach (UserPrincipal import in result)
            {
                // Card and alias attributes keep every value, while Pin keeps only the first.
                var user = new ImportedUser(Config.Source)
                {
                    Guid = import.Guid.ToString(),
                    DistinguishedName = import.DistinguishedName,
                    Login = import.SamAccountName,
                    GivenName = import.GivenName,
                    Surname = import.Surname,
                    Email = import.EmailAddress,
                    HomeFolder = import.HomeDirectory,
                    Department = LoadDepartment(import),
                    Cards = LoadFields(import, Config.CardAttribute),
                    Pin = LoadField(import, Config.PinAttribute),
                    Aliases = LoadFields(import, Config.AliasAttribute),
                    Groups = LoadGroups(import)
                };
                importedUsers.Add(user);
            }

            return importedUsers;
        }

        private IEnumerable<System.DirectoryServices.AccountManagement.Principal> SearchInAd(string dir)
        {
            // The shared context is replaced for each directory. Earlier contexts stay open until
            // Dispose, because principals already returned still read their attributes through them.
            if (context != null)
            {
                retiredContexts.Add(context);
            }
            context = new PrincipalContext(ContextType.Domain, Config.Domain, dir,
                ContextOptions.SimpleBind, Config.Credentials.Login, Config.Credentials.Password);
            try
            {
                // Unlike in Connect, a failing lookup is ignored here and the search still runs.
                UserPrincipal.FindByIdentity(context, Config.Credentials.Login);
            }
            catch (Exception)
            {
            }

            // Query by example: only enabled user accounts in this directory are returned.
            var searcher = new PrincipalSearcher(
                new UserPrincipal(context) { Enabled = true }
            );
            return searcher.FindAll();
        }

        /// <summary>
        /// Returns null when no attribute name is configured or the entry lacks the attribute. With
        /// several values the first is taken, so ["1234", "5678"] gives "1234".
        /// </summary>
        private string LoadField(UserPrincipal import, string attName)
        {
            var de = (DirectoryEntry)import.GetUnderlyingObject();
            string result = null;
            if (!string.IsNullOrEmpty(attName) && de.Properties.Contains(attName))
            {
                var property = de.Properties[attName];
                result = (string)(property.Count > 1 ? property[0] : property.Value);
            }

            return result;
        }

        /// <summary>
        /// With no department attribute configured, the department is the Name of the user's parent
        /// entry, such as the OU holding the account. A configured attribute that the entry lacks
        /// gives null.
        /// </summary>
        private string LoadDepartment(UserPrincipal import)
        {
            var de = (DirectoryEntry)import.GetUnderlyingObject();
            string attName = Config.DepartmentAttribute;
            string result = null;
            if (!string.IsNullOrEmpty(attName))
            {
                if (de.Properties.Contains(attName))
                {
                    result = (string)de.Properties[attName].Value;
                }
            }
            else
            {
                result = (string)de.Parent.Properties["Name"].Value;
            }

            return result;
        }

        /// <summary>
        /// Return the multivalued attribute as string.
        /// The list is empty if not any.
        /// </summary>
        /// <param name="import"></param>
        /// <param name="attName"></param>
        /// <returns></returns>
        private IList<string> LoadFields(UserPrincipal import, string attName)
        {
            var de = (DirectoryEntry)import.GetUnderlyingObject();
            var result = new List<string>();
            if (!string.IsNullOrEmpty(attName) && de.Properties.Contains(attName))
            {
                var property = de.Properties[attName];
                // A single value is read from Value; otherwise every value is enumerated and
                // converted with ToString.
                if (property.Count == 1)
                {
                    result.Add(property.Value.ToString());
                }
                else
                {
                    result.AddRange(property.Cast<object>().Select(value => value.ToString()));
                }
            }
            return result;
        }

        private IList<ImportedGroup> LoadGroups(UserPrincipal import)
        {
            IList<ImportedGroup> result = new List<ImportedGroup>();
            // With no groups configured, the directory entry is not read at all.
            if (Config.Groups.Count == 0)
            {
                return result;
            }
            var de = (DirectoryEntry)import.GetUnderlyingObject();
            if (de.Properties.Contains("memberOf"))
            {
                var property = de.Properties["memberOf"];
                // Value is an object array only when memberOf has several entries, so a single
                // entry is wrapped in an array.
                foreach (var value in property.Count > 1 ? (Object[])property.Value : new[] { property.Value })
                {
                    string distinguishedName = value.ToString();
                    // Only the first component's value is compared, so CN=Printing,OU=Groups gives
                    // Printing, which must appear in Config.Groups.
                    string name = ExtractCommonName(distinguishedName);
                    if (Config.Groups.Contains(name))
                    {
                        result.Add(new ImportedGroup(distinguishedName, name));
                    }
                }
            }
            return result;
        }

        private static string ExtractCommonName(object input)
        {
            return ActiveDirectoryUtils.ParseDistinguishedName(input.ToString())[0].Value;
        }

        #endregion IImportSource Members
    }
}
