// Stand-in for Microsoft.SharePoint.Client: how server-relative URLs, ids, list rows and users map onto the local folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// The host of a site URL is the folder ROOT/host, and a server-relative URL "/a/b" is the
    /// path ROOT/host/a/b (segments matched ignoring case, as SharePoint does). A site (web) is
    /// the folder of its URL, each folder directly in it is a list or document library, and a
    /// list's items are the rows of its items.json. Files and folders are identified by a GUID
    /// derived from their server-relative URL. Names starting with '.' are the stand-in's own
    /// (.users.json holds the web's users) and are never listed.
    /// </summary>
    internal static class SiteStore
    {
        internal const string ItemsFile = "items.json";
        internal const string UsersFile = ".users.json";
        internal const int SystemAccountId = 1073741823;
        internal const string SystemAccountLogin = "SHAREPOINT\\system";

        private static readonly object RowsLock = new object();

        /// <summary>The local path and the canonical server-relative URL of a file or folder URL.</summary>
        internal static string LocalPath(ClientContext context, string url, out string canonicalUrl)
        {
            if (url == null)
                throw new ArgumentNullException("url");

            url = url.Replace('\\', '/');
            if (!url.StartsWith("/", StringComparison.Ordinal))
                url = context.WebServerRelativeUrl.TrimEnd('/') + "/" + url;

            var segments = url.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Any(s => s == "." || s == ".."))
                throw new ServerException(string.Format("The URL '{0}' is invalid.", url));

            var web = context.WebServerRelativeUrl.TrimEnd('/');
            var joined = "/" + string.Join("/", segments);
            if (web.Length > 0 && !(joined.Equals(web, StringComparison.OrdinalIgnoreCase)
                || joined.StartsWith(web + "/", StringComparison.OrdinalIgnoreCase)))
            {
                throw new ServerException(string.Format("Value does not fall within the expected range. ('{0}' is not in the web '{1}')", joined, web));
            }

            var local = context.HostFolder;
            var canonical = new StringBuilder();
            foreach (var segment in segments)
            {
                var name = segment;
                if (Directory.Exists(local) && !System.IO.File.Exists(Path.Combine(local, name)) && !Directory.Exists(Path.Combine(local, name)))
                {
                    var match = Directory.EnumerateFileSystemEntries(local).Select(Path.GetFileName)
                        .FirstOrDefault(n => string.Equals(n, segment, StringComparison.OrdinalIgnoreCase));
                    if (match != null)
                        name = match;
                }
                local = Path.Combine(local, name);
                canonical.Append('/').Append(name);
            }

            canonicalUrl = canonical.Length == 0 ? "/" : canonical.ToString();
            return local;
        }

        internal static string ServerRelativeUrl(ClientContext context, string localPath)
        {
            var host = Path.GetFullPath(context.HostFolder).TrimEnd(Path.DirectorySeparatorChar);
            var full = Path.GetFullPath(localPath).TrimEnd(Path.DirectorySeparatorChar);
            if (full.Length <= host.Length)
                return "/";
            return "/" + full.Substring(host.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>
        /// The UniqueId comes from an MD5 hash of the kind and the lowercased URL, so it depends
        /// only on the path: a renamed or moved file or folder gets a new id here, unlike
        /// SharePoint, where an item's UniqueId stays the same when it is renamed or moved.
        /// </summary>
        internal static Guid GuidOf(string kind, string serverRelativeUrl)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(kind + ":" + serverRelativeUrl.ToLowerInvariant())));
        }

        /// <summary>The file or folder of the web whose UniqueId is the GUID; null if none.</summary>
        internal static string FindByGuid(ClientContext context, Guid id, bool folder)
        {
            var web = context.Web.Folder;
            if (!Directory.Exists(web))
                return null;

            var kind = folder ? "folder" : "file";
            var candidates = folder
                ? new[] { web }.Concat(Directory.EnumerateDirectories(web, "*", SearchOption.AllDirectories))
                : Directory.EnumerateFiles(web, "*", SearchOption.AllDirectories);
            return candidates
                .Where(p => !IsHidden(context, p))
                .FirstOrDefault(p => GuidOf(kind, ServerRelativeUrl(context, p)) == id);
        }

        /// <summary>The stand-in's own entries: names starting with '.', and items.json in a list's folder.</summary>
        internal static bool IsHidden(ClientContext context, string path)
        {
            var web = Path.GetFullPath(context.Web.Folder).TrimEnd(Path.DirectorySeparatorChar);
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            if (full.Length <= web.Length)
                return false;

            var relative = full.Substring(web.Length + 1).Split(Path.DirectorySeparatorChar);
            if (relative.Any(s => s.StartsWith(".", StringComparison.Ordinal)))
                return true;
            return relative.Length == 2 && relative[1] == ItemsFile && System.IO.File.Exists(full);
        }

        /// <summary>The folder of the list that holds the path (the first folder below the web), or null.</summary>
        internal static string ListFolderOf(ClientContext context, string path)
        {
            var web = Path.GetFullPath(context.Web.Folder).TrimEnd(Path.DirectorySeparatorChar);
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            if (full.Length <= web.Length + 1 || !full.StartsWith(web + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                return null;

            var first = full.Substring(web.Length + 1).Split(Path.DirectorySeparatorChar)[0];
            var listFolder = Path.Combine(web, first);
            return Directory.Exists(listFolder) ? listFolder : null;
        }

        internal static List<Dictionary<string, object>> ReadRows(string listFolder, string listTitle)
        {
            var rows = new List<Dictionary<string, object>>();
            var itemsPath = Path.Combine(listFolder, ItemsFile);
            lock (RowsLock)
            {
                if (!System.IO.File.Exists(itemsPath))
                    return rows;

                var parsed = new JavaScriptSerializer().DeserializeObject(System.IO.File.ReadAllText(itemsPath, Encoding.UTF8));
                var array = parsed as object[];
                if (array == null)
                    throw new ServerException(string.Format("{0} of list '{1}' is not a JSON array.", ItemsFile, listTitle));

                foreach (var row in array)
                {
                    var fields = row as Dictionary<string, object>;
                    if (fields == null)
                        throw new ServerException(string.Format("{0} of list '{1}' holds a row that is not an object.", ItemsFile, listTitle));
                    rows.Add(fields);
                }
            }
            return rows;
        }

        /// <summary>
        /// Replaces the row with the same FileRef (or, without one, the same ID) or adds it, giving
        /// a new row the next ID. Returns the row as stored.
        /// </summary>
        internal static Dictionary<string, object> SaveRow(string listFolder, string listTitle, Dictionary<string, object> row)
        {
            lock (RowsLock)
            {
                var rows = ReadRows(listFolder, listTitle);
                var index = rows.FindIndex(r => SameRow(r, row));
                if (!row.ContainsKey("ID") || row["ID"] == null)
                {
                    if (index >= 0 && rows[index].ContainsKey("ID"))
                        row["ID"] = rows[index]["ID"];
                    else
                        row["ID"] = rows.Select(r => AsInt(r.ContainsKey("ID") ? r["ID"] : null)).DefaultIfEmpty(0).Max() + 1;
                }

                if (index >= 0)
                    rows[index] = row;
                else
                    rows.Add(row);

                System.IO.File.WriteAllText(Path.Combine(listFolder, ItemsFile), new JavaScriptSerializer().Serialize(rows), Encoding.UTF8);
                return row;
            }
        }

        internal static Dictionary<string, object> FindRow(string listFolder, string listTitle, Dictionary<string, object> key)
        {
            return ReadRows(listFolder, listTitle).FirstOrDefault(r => SameRow(r, key));
        }

        private static bool SameRow(Dictionary<string, object> a, Dictionary<string, object> b)
        {
            object refA, refB;
            if (a.TryGetValue("FileRef", out refA) && b.TryGetValue("FileRef", out refB) && refA != null && refB != null)
                return string.Equals(refA.ToString(), refB.ToString(), StringComparison.OrdinalIgnoreCase);

            object idA, idB;
            return a.TryGetValue("ID", out idA) && b.TryGetValue("ID", out idB) && idA != null && idB != null && AsInt(idA) == AsInt(idB);
        }

        private static int AsInt(object value)
        {
            int number;
            return value != null && int.TryParse(value.ToString(), out number) ? number : 0;
        }

        internal static string Timestamp(DateTime utc)
        {
            return utc.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        /// <summary>The web's user with that login, added with the next id when missing.</summary>
        internal static Dictionary<string, object> EnsureUser(ClientContext context, string logonName)
        {
            if (string.IsNullOrEmpty(logonName))
                throw new ServerException("The user does not exist or is not unique.");

            var web = context.Web.Folder;
            if (!Directory.Exists(web))
                throw NotFound(context.Url);

            lock (RowsLock)
            {
                var users = ReadUsers(web);
                var user = users.FirstOrDefault(u => string.Equals(u["LoginName"] as string, logonName, StringComparison.OrdinalIgnoreCase));
                // Unlike SharePoint, which throws when a login cannot be resolved against its user
                // directory, any non-empty login missing from .users.json is added here, with one
                // more than the highest id (10 for the first user).
                if (user == null)
                {
                    var id = users.Select(u => (int)u["Id"]).DefaultIfEmpty(9).Max() + 1;
                    var title = logonName.Contains("\\") ? logonName.Substring(logonName.LastIndexOf('\\') + 1) : logonName;
                    user = new Dictionary<string, object> { { "Id", id }, { "LoginName", logonName }, { "Title", title } };
                    users.Add(user);
                    System.IO.File.WriteAllText(Path.Combine(web, UsersFile), new JavaScriptSerializer().Serialize(users), Encoding.UTF8);
                }
                return user;
            }
        }

        internal static Dictionary<string, object> FindUser(ClientContext context, int id)
        {
            lock (RowsLock)
                return ReadUsers(context.Web.Folder).FirstOrDefault(u => (int)u["Id"] == id);
        }

        private static List<Dictionary<string, object>> ReadUsers(string web)
        {
            var path = Path.Combine(web, UsersFile);
            if (!System.IO.File.Exists(path))
                return new List<Dictionary<string, object>>();
            var parsed = new JavaScriptSerializer().DeserializeObject(System.IO.File.ReadAllText(path, Encoding.UTF8)) as object[];
            return (parsed ?? new object[0]).OfType<Dictionary<string, object>>().ToList();
        }

        internal static ServerException NotFound(string what)
        {
            return new ServerException(string.Format("File Not Found. ({0})", what));
        }

        /// <summary>The login of the context's Windows credentials, or null (e.g. for a bearer token).</summary>
        internal static string CredentialLogin(ClientContext context)
        {
            var credential = context.Credentials as NetworkCredential;
            if (credential == null || string.IsNullOrEmpty(credential.UserName))
                return null;
            return string.IsNullOrEmpty(credential.Domain) ? credential.UserName : credential.Domain + "\\" + credential.UserName;
        }
    }
}
