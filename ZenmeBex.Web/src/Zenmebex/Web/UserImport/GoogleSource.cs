/*
 * Imports users from a Google domain through the Admin Directory API. Connect builds an OAuth user
 * credential from a refresh token taken from the config and the configured client id and secret,
 * with read-only user and group scopes. It keeps the resulting DirectoryService, which LoadUsers
 * needs. LoadUsers walks the user list page by page, maps each account to an ImportedUser and
 * reads configurable fields through GetPropertyValue. After the last page it attaches memberships
 * of the configured groups. Existing users are matched by their Google user Id, which is stored as
 * the DistinguishedName credential.
 */
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Services;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Group = Google.Apis.Admin.Directory.directory_v1.Data.Group;
using User = Google.Apis.Admin.Directory.directory_v1.Data.User;

namespace ZenmeBex.Web.UserImport
{
    public class GoogleSource : IImportSource
    {
        private AdConfig _config;
        /// <summary>
        /// Null until Connect runs; LoadUsers dereferences it, so Connect must be called first.
        /// </summary>
        DirectoryService _service;

        public GoogleSource(AdConfig config)
        {
            this._config = config;
        }

        #region IImportSource implementation

        public bool ImportIncompleteUsers => _config.ImportIncompleteUsers;

        public bool SupportDelete => true;

        public void Connect()
        {
            TokenResponse token = new TokenResponse
            {
                RefreshToken = _config.HomeFolderAttribute
            };

            var secret = new ClientSecrets()
            {
                ClientId = _config.Credentials.Login,
                ClientSecret = _config.Credentials.Password
            };

            var scopes = new[] {
                DirectoryService.Scope.AdminDirectoryUserReadonly,
                DirectoryService.Scope.AdminDirectoryGroupReadonly
            };

            var flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
            {
                ClientSecrets = secret,
                Scopes = scopes
            });

            UserCredential credential = new UserCredential(flow, "user", token);
            // Create the service.
            _service = new DirectoryService(new BaseClientService.Initializer()
            {
                HttpClientInitializer = credential,
                ApplicationName = "ZenmeBex",
            });
        }

        public void Dispose() { }

        public override string ToString() => string.Format("Google Directory {0}", _config.Domain);

        /// <summary>
        /// Selects existing DistinguishedName credentials from this source. It pairs with
        /// Identifier, which returns the Google user Id held in DistinguishedName.
        /// </summary>
        public virtual Func<Credential, bool> Filter()
        {
            return e => e.Type == CredentialType.DistinguishedName && e.Source == _config.Source;
        }

        public string Identifier(ImportedUser user) => user.DistinguishedName;

        public List<ImportedUser> LoadUsers()
        {
            var users = new List<ImportedUser>();
            // The full projection makes the response carry custom schemas for GetPropertyValue.
            // Results are limited to the configured domain and optional query, ordered by email.
            var request = _service.Users.List();
            request.Domain = _config.Domain;
            request.Query = _config.UserFilter;
            request.OrderBy = UsersResource.ListRequest.OrderByEnum.Email;
            request.Projection = UsersResource.ListRequest.ProjectionEnum.Full;

            Users users1 = request.Execute();
            // The loop runs while the current page has users. users1 holds the page whose
            // next-page token decides, at the bottom of the loop, whether another page is fetched.
            while (users1 != null && users1.UsersValue != null && users1.UsersValue.Count > 0)
            {
                foreach (var userItem in request.Execute().UsersValue)
                {
                    // Login and Email both take the primary email, and the Google user Id becomes
                    // the DistinguishedName that Identifier returns.
                    var user = new ImportedUser
                    {
                        Source = _config.Source,
                        DistinguishedName = userItem.Id,
                        GivenName = userItem.Name.GivenName,
                        Surname = userItem.Name.FamilyName,
                        Email = userItem.PrimaryEmail,
                        Login = userItem.PrimaryEmail
                    };
                    var aliases = new List<string>();
                    if (userItem.NonEditableAliases != null && userItem.NonEditableAliases.Count > 0)
                    {
                        aliases.AddRange(userItem.NonEditableAliases);
                    }
                    if (userItem.Aliases != null && userItem.Aliases.Count > 0)
                    {
                        aliases.AddRange(userItem.Aliases);
                    }
                    // Non-editable aliases come first, then editable ones, and Distinct drops any
                    // address that appears in both lists.
                    user.Aliases = aliases.Distinct().ToList();
                    //organization,  user property organizations primary value department
                    if (userItem.Organizations != null && userItem.Organizations.Count > 0)
                    {
                        user.Department = userItem.Organizations[0].Department;
                    }
                    //pin attribute based on config field
                    user.Pin = GetPropertyValue(userItem, _config.PinAttribute);
                    //card attribute based on config field
                    var cardValue = GetPropertyValue(userItem, _config.CardAttribute);
                    // A card is added only when the configured attribute yields a value; otherwise
                    // Cards stays empty.
                    if (cardValue != null)
                    {
                        user.Cards.Add(cardValue);
                    }
                    //external id attribute based on config first, otherwise first external id property value, otherwise null
                    if (!string.IsNullOrEmpty(_config.ExternalIdAttribute))
                    {
                        // When an attribute is configured it wins even if it yields null, and the
                        // ExternalIds fallback is then not tried.
                        user.ExternalId = GetPropertyValue(userItem, _config.ExternalIdAttribute);
                    }
                    else if (userItem.ExternalIds != null && userItem.ExternalIds.Count > 0)
                    {
                        user.ExternalId = userItem.ExternalIds[0].Value;
                    }
                    // The ImportedUser setter passes this value through StringUtils.MaxLength with
                    // a limit of 16.
                    user.DefaultProject = GetPropertyValue(userItem, _config.DefaultProjectAttribute);

                    users.Add(user);
                }
                //iterate through groups if enabled
                if (string.IsNullOrEmpty(users1.NextPageToken) && this._config.Groups != null && this._config.Groups.Count > 0)
                {
                    var groupsRequest = _service.Groups.List();
                    groupsRequest.Domain = _config.Domain;
                    var groupsList = groupsRequest.Execute();
                    // Only groups whose name is in the configured list are expanded. Each member
                    // is matched to an imported user by exact email, and members that were not
                    // imported are ignored.
                    foreach (Group group in groupsList.GroupsValue)
                    {
                        if (_config.Groups.Contains(group.Name))
                        {
                            var usersInGroup = _service.Members.List(group.Email).Execute().MembersValue;
                            if (usersInGroup != null)
                            {
                                foreach (Member member in usersInGroup)
                                {
                                    ImportedUser user = users.FirstOrDefault(x => x.Email == member.Email);
                                    if (user != null)
                                    {
                                        if (user.Groups == null)
                                        {
                                            user.Groups = new List<ImportedGroup>();
                                        }
                                        // The Google group Id fills the Dn slot of ImportedGroup.
                                        user.Groups.Add(new ImportedGroup(group.Id, group.Name));
                                    }
                                }
                            }
                        }
                    }
                }
                // The same request is advanced to the next page. With no token, users1 becomes
                // null, which ends the loop.
                if (!string.IsNullOrEmpty(users1.NextPageToken))
                {
                    request.PageToken = users1.NextPageToken;
                    users1 = request.Execute();
                }
                else
                {
                    users1 = null;
                }
            }
            return users;
        }

        #endregion

        /// <summary>
        /// Resolves a configurable field. It first looks for a public User property whose name
        /// equals attribute exactly and takes its value's ToString, then any custom schema field
        /// with that key. For example, "PrimaryEmail" returns the primary email, while
        /// "primaryEmail" finds no property through the case-sensitive reflection lookup and falls
        /// through to custom schemas. A null or empty attribute returns null.
        /// </summary>
        private string GetPropertyValue(User userItem, string attribute)
        {
            string value = null;
            if (!string.IsNullOrEmpty(attribute))
            {
                //try to get value from user item properties
                PropertyInfo prop = userItem.GetType().GetProperty(attribute);
                if (prop != null)
                {
                    value = prop.GetValue(userItem)?.ToString();
                }
                //otherwise try to find value in custom schemas
                else if (userItem.CustomSchemas != null)
                {
                    // The loop does not stop at a match, so when several schemas hold the key the
                    // last one wins.
                    foreach (var schema in userItem.CustomSchemas)
                    {
                        if (schema.Value.ContainsKey(attribute))
                        {
                            value = schema.Value[attribute].ToString();
                        }
                    }
                }
            }
            return value;
        }
    }
}
