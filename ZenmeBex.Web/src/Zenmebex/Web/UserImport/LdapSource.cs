/*
 * Imports users from an LDAP directory of type Active Directory, OpenLDAP or NDS. Connect binds
 * with basic authentication, registers a server-certificate check, lowercases the configured
 * attribute names and picks the search filter; it must run before LoadUsers. LoadUsers first
 * probes the server's supported controls, then runs a paged subtree search under each configured
 * base DN. It converts every entry through ReadUser, which maps attributes to ImportedUser fields
 * by their lowercased names. Existing users are matched by their GUID credential from this source.
 */
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeBex.Web.UserImport
{
    public class LdapSource : IImportSource
    {
        /// <summary>
        /// Created in Connect and released by Dispose; every search goes through it.
        /// </summary>
        private LdapConnection Connection { get; set; }

        /// <summary>
        /// Connect compares LdapException.ErrorCode with this value to report invalid credentials.
        /// </summary>
        private const int LdapErrorInvalidCredentials = 49;

        public AdConfig Config { get; set; }

        public override string ToString() => string.Format("LDAP {0}", Config.Domain);

        /// <summary>
        /// Lowercased copies of the configured attribute names, filled in Connect. ReadUser
        /// compares them with lowercased entry keys, and an unset name becomes an empty string that
        /// no key matches.
        /// </summary>
        private string _aliasAttribute;
        private string _cardAttribute;
        private string _departmentAttribute;
        private string _pinAttribute;
        private string _homefolderAttribute;
        private string _externalIdAttribute;
        private string _defaultProjectAttribute;

        private string _filter;
        /// <summary>
        /// Set by VerifySupportedControls from the controls the server lists, and never reset to
        /// false.
        /// </summary>
        private bool _supportsPaging;
        private bool _supportsSearchOptions;

        #region IImportSource implementation

        public bool SupportDelete => true;

        public bool ImportIncompleteUsers => Config.ImportIncompleteUsers;

        /// <summary>
        /// Pairs with Identifier: existing users are found by a GUID credential from Config.Source,
        /// and Identifier returns the Guid that ReadUser derived.
        /// </summary>
        public virtual Func<Credential, bool> Filter()
        {
            return e => e.Type == CredentialType.GUID && e.Source == Config.Source;
        }

        public string Identifier(ImportedUser user) => user.Guid;

        public void Dispose()
        {
            if (Connection != null)
                Connection.Dispose();
        }

        public void Connect()
        {
            try
            {
                Connection = new LdapConnection(Config.Domain);
                Connection.SessionOptions.ProtocolVersion = 3;
                // The server certificate is accepted only if the X509 chain verifies on this
                // machine and the certificate is issued for the configured host.
                Connection.SessionOptions.VerifyServerCertificate += (con, cert) => { var certificate = new X509Certificate2(cert); return certificate.Verify() && CertificateMatchesHost(certificate, Config.Domain); };
                Connection.Credential = Config.Credentials.ToNetworkCredential();
                Connection.AuthType = AuthType.Basic;
                Connection.Bind();

                _aliasAttribute = (Config.AliasAttribute ?? string.Empty).ToLowerInvariant();
                _cardAttribute = (Config.CardAttribute ?? string.Empty).ToLowerInvariant();
                _departmentAttribute = (Config.DepartmentAttribute ?? string.Empty).ToLowerInvariant();
                _pinAttribute = (Config.PinAttribute ?? string.Empty).ToLowerInvariant();
                _homefolderAttribute = (Config.HomeFolderAttribute ?? string.Empty).ToLowerInvariant();
                _externalIdAttribute = (Config.ExternalIdAttribute ?? string.Empty).ToLowerInvariant();
                _defaultProjectAttribute = (Config.DefaultProjectAttribute ?? string.Empty).ToLowerInvariant();
                // Only a null UserFilter falls back to the default filter; an empty string is kept
                // as the filter.
                _filter = Config.UserFilter ?? GetDefaultUserFilter(Config.Type);
            }
            catch (LdapException ex)
            {
                // Invalid credentials get a short message without the inner exception. Other LDAP
                // errors keep the server message and the exception.
                if (ex.ErrorCode.Equals(LdapErrorInvalidCredentials))
                    throw new ConnectionException("Invalid credentials");
                else
                    throw new ConnectionException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new ConnectionException("Error during connection to LDAP...", ex);
            }
        }

        Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gathers the certificate's simple DNS name plus the names from the extension with the OID
        /// checked below, taking the text after each '=' in its comma-separated formatted form. It
        /// returns true if any configured host matches one of them. Config.Domain is split on
        /// spaces and each entry loses any :port suffix, so one matching host among several is
        /// enough.
        /// </summary>
        private static bool CertificateMatchesHost(X509Certificate2 certificate, string servers)
        {
            var names = new List<string> { certificate.GetNameInfo(X509NameType.DnsName, false) };
            foreach (X509Extension extension in certificate.Extensions)
            {
                if (extension.Oid != null && extension.Oid.Value == "2.5.29.17")
                    names.AddRange(extension.Format(false).Split(',').Select(n => n.Substring(n.IndexOf('=') + 1).Trim()));
            }

            foreach (var server in (servers ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var host = server.Split(':')[0];
                // A name matches a host exactly, ignoring case, or as a wildcard. For example,
                // "*.b.c" matches "a.b.c" because the text after the first dot is "b.c", but it
                // matches neither "b.c" itself nor "x.a.b.c".
                if (names.Any(n => !string.IsNullOrEmpty(n) && (string.Equals(n, host, StringComparison.OrdinalIgnoreCase)
                    || (n.StartsWith("*.") && host.IndexOf('.') > 0 && string.Equals(n.Substring(2), host.Substring(host.IndexOf('.') + 1), StringComparison.OrdinalIgnoreCase)))))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Used only when UserFilter is null; an LdapType other than the three listed gives an
        /// empty filter.
        /// </summary>
        private string GetDefaultUserFilter(LdapType type)
        {
            switch (type)
            {
                case LdapType.ActiveDirectory:
                    return "(&(objectCategory=Person)(sAMAccountName=*)(!(UserAccountControl:1.2.840.113556.1.4.803:=2)))";

                case LdapType.OpenLdap:
                case LdapType.Nds:
                    return "(|(objectclass=inetOrgPerson)(objectclass=person))";
            }

            return string.Empty;
        }

        public List<ImportedUser> LoadUsers()
        {
            var users = new List<ImportedUser>();
            VerifySupportedControls();

            foreach (var dn in Config.Directories)
            {
                // Each configured base DN gets its own subtree search, and results from all of
                // them are appended to one list.
                var request = new SearchRequest(dn, _filter, SearchScope.Subtree);
                // Asks for 500 entries per page. The control is attached only when the server
                // lists paging support, and this same instance carries the cookie between
                // requests.
                var pageControl = new PageResultRequestControl(500);

                if (_supportsSearchOptions)
                    request.Controls.Add(new SearchOptionsControl(SearchOption.DomainScope));

                if (_supportsPaging)
                    request.Controls.Add(pageControl);

                AddAttributes(request.Attributes);

                var iteration = 0;
                var cont = true;
                // Stores the list size so the log line after the loop reports only this base DN's
                // count.
                var count = users.Count;
                log.Debug("Loading from: {0}", dn);

                while (cont)
                {
                    log.Debug("Iteration {0} ..", ++iteration);

                    // The same request is sent each time. Its page control holds the cookie from
                    // the previous response, so the server returns the next page.
                    var response = (SearchResponse)Connection.SendRequest(request);

                    if (response != null && response.Entries.Count > 0)
                    {
                        users.AddRange(response.Entries.Cast<SearchResultEntry>().Select(x => ReadUser(x)));

                        // The first response control is cast to PageResultResponseControl. When
                        // the response carries no controls, the loop stops after this batch with a
                        // warning.
                        if (response.Controls.Length > 0)
                        {
                            var control = (PageResultResponseControl)response.Controls[0];

                            // An empty cookie marks the last page.
                            if (control.Cookie.Length == 0)
                            {
                                log.Debug("Cookie is empty.. exiting..");
                                cont = false;
                            }
                            else
                            {
                                pageControl.Cookie = control.Cookie;
                            }
                        }
                        else
                        {
                            log.Warn("Paging cookie wasn't returned.. exiting..");
                            cont = false;
                        }
                    }
                    else
                    {
                        // A null or empty response ends paging for this base DN.
                        cont = false;
                    }
                }

                log.Debug("Loaded {0} users.", users.Count - count);
            }

            return users;
        }

        /// <summary>
        /// Reads supportedControl from the root DSE (empty base, base scope) and sets the paging
        /// and search-options flags when their control OIDs are listed. If no entry or no
        /// attributes come back, both flags stay as they were.
        /// </summary>
        private void VerifySupportedControls()
        {
            var request = new SearchRequest(null, "(objectClass=*)", SearchScope.Base, "supportedControl");
            var response = (SearchResponse)Connection.SendRequest(request);

            if (response.Entries.Count > 0 && response.Entries[0].Attributes.Count > 0)
            {
                foreach (string val in response.Entries[0].Attributes["supportedControl"].GetValues(typeof(string)))
                {
                    log.Trace("Supported control: {0}", val);

                    if (val.Equals("1.2.840.113556.1.4.319"))
                    {
                        _supportsPaging = true;
                    }
                    else if (val.Equals("1.2.840.113556.1.4.1340"))
                    {
                        _supportsSearchOptions = true;
                    }
                }
            }
        }

        /// <summary>
        /// Requests every identifier attribute any directory type may use, so ReadUser can take
        /// whichever the server returns. It also adds the type's login attribute, the names, mail,
        /// the home-folder attribute and memberOf.
        /// </summary>
        private void AddAttributes(System.Collections.Specialized.StringCollection attributes)
        {
            attributes.Add("entryUUID");
            attributes.Add("uidNumber");
            attributes.Add("objectGuid");

            switch (Config.Type)
            {
                case LdapType.ActiveDirectory:
                    attributes.Add("SAMAccountName");
                    break;

                case LdapType.OpenLdap:
                case LdapType.Nds:
                    attributes.Add("uid");
                    break;
            }

            attributes.Add("givenName");
            attributes.Add("sn");
            attributes.Add("mail");
            // Without a configured home-folder attribute, homeDirectory is requested, and ReadUser
            // maps it through its fixed case.
            attributes.Add(Config.HomeFolderAttribute ?? "homeDirectory");
            attributes.Add("memberOf");

            // Optional attributes are requested only when configured. The last two use the
            // lowercased copies from Connect, which servers treat the same way because LDAP
            // attribute names are case-insensitive.
            AddAttribute(attributes, Config.AliasAttribute);
            AddAttribute(attributes, Config.DepartmentAttribute);
            AddAttribute(attributes, Config.CardAttribute);
            AddAttribute(attributes, Config.PinAttribute);
            AddAttribute(attributes, _externalIdAttribute);
            AddAttribute(attributes, _defaultProjectAttribute);
        }

        private void AddAttribute(System.Collections.Specialized.StringCollection attributes, string attribute)
        {
            if (!string.IsNullOrEmpty(attribute))
                attributes.Add(attribute);
        }

        /// <summary>
        /// Builds an ImportedUser from one entry, with Department starting as the DN's first OU
        /// unless a configured department attribute overrides it. objectGUID and entryUUID
        /// overwrite any Guid already set, and uidNumber only fills an empty Guid. For NDS, uid or
        /// sAMAccountName also fills an empty one. For example, an entry with both entryUUID and
        /// uidNumber ends with the entryUUID in either order.
        /// </summary>
        private ImportedUser ReadUser(SearchResultEntry entry)
        {
            var user = new ImportedUser(Config.Source);
            user.DistinguishedName = entry.DistinguishedName;
            user.Department = ParseDepartment(user.DistinguishedName);

            foreach (System.Collections.DictionaryEntry attribute in entry.Attributes)
            {
                var key = attribute.Key.ToString().ToLowerInvariant();
                var valueCollection = (System.DirectoryServices.Protocols.DirectoryAttribute)attribute.Value;

                // Fixed keys are checked first, so a configured attribute named like one of them,
                // such as mail, is handled by that case and never reaches the default branch.
                switch (key)
                {
                    case "objectguid":
                        // objectGUID arrives as raw bytes and is formatted through the Guid
                        // constructor.
                        user.Guid = new Guid((byte[])valueCollection[0]).ToString();
                        break;

                    case "entryuuid":
                        user.Guid = valueCollection[0].ToString();
                        break;

                    case "uidnumber":
                        if (string.IsNullOrEmpty(user.Guid))
                            user.Guid = valueCollection[0].ToString();
                        break;

                    case "uid":
                    case "samaccountname":
                        if (Config.Type == LdapType.Nds && string.IsNullOrEmpty(user.Guid))
                            user.Guid = valueCollection[0].ToString();
                        // Login comes from uid or sAMAccountName, whichever the directory type
                        // requested.
                        user.Login = valueCollection[0].ToString();
                        break;

                    case "givenname":
                        user.GivenName = valueCollection[0].ToString();
                        break;

                    case "sn":
                        user.Surname = valueCollection[0].ToString();
                        break;

                    case "mail":
                        user.Email = valueCollection[0].ToString();
                        break;

                    case "homedirectory":
                        user.HomeFolder = valueCollection[0].ToString();
                        break;

                    case "memberof":
                        // Each group is named by the value of the first component that
                        // ActiveDirectoryUtils parses from its DN. It is kept only when
                        // Config.Groups contains that name, and the full DN becomes the group's
                        // Dn.
                        for (int i = 0; i < valueCollection.Count; i++)
                        {
                            var dn = valueCollection[i].ToString();
                            var name = ActiveDirectoryUtils.ParseDistinguishedName(dn)[0].Value;
                            if (Config.Groups.Contains(name))
                            {
                                user.Groups.Add(new ImportedGroup(dn, name));
                            }
                        }
                        break;

                    default:
                        var values = new List<string>();
                        for (int i = 0; i < valueCollection.Count; i++)
                        {
                            values.Add(valueCollection[i].ToString());
                        }

                        // Alias and card attributes replace the whole list with every value, while
                        // the other configured attributes take only the first value; unmatched
                        // keys are logged as unknown.
                        if (key == _aliasAttribute)
                            user.Aliases = values;
                        else if (key == _cardAttribute)
                            user.Cards = values;
                        else if (key == _departmentAttribute)
                            user.Department = valueCollection[0].ToString();
                        else if (key == _pinAttribute)
                            user.Pin = valueCollection[0].ToString();
                        else if (key == _homefolderAttribute)
                            user.HomeFolder = valueCollection[0].ToString();
                        else if (key == _externalIdAttribute)
                            user.ExternalId = valueCollection[0].ToString();
                        else if (key == _defaultProjectAttribute)
                            user.DefaultProject = valueCollection[0].ToString();
                        else
                            log.Warn("Unknown field {0} with values: {1}", key, string.Join(", ", values));
                        break;
                }
            }

            return user;
        }

        /// <summary>
        /// Skips the first parsed component and returns the value of the first later component
        /// whose key is ou in any case, or null when there is none.
        /// </summary>
        private static string ParseDepartment(string distinguishedName)
        {
            string department = null;
            var attributes = ActiveDirectoryUtils.ParseDistinguishedName(distinguishedName);

            for (int i = 1; department == null && i < attributes.Count; i++)
            {
                var attribute = attributes[i];
                if (attribute.Key.ToLowerInvariant() == "ou")
                {
                    department = attribute.Value;
                }
            }

            return department;
        }
        #endregion
    }
}
