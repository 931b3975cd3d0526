// Stand-in for Microsoft.SharePoint.Client: a user of a site, kept in the site folder's .users.json.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Client
{
    public class User : ClientObject
    {
        private readonly Func<Dictionary<string, object>> _resolve;
        private int _id;
        private string _loginName;
        private string _title;

        internal User(ClientContext context, Func<Dictionary<string, object>> resolve)
            : base(context)
        {
            _resolve = resolve;
        }

        public int Id
        {
            get
            {
                EnsureLoaded();
                return _id;
            }
        }

        public string LoginName
        {
            get
            {
                EnsureLoaded();
                return _loginName;
            }
        }

        public string Title
        {
            get
            {
                EnsureLoaded();
                return _title;
            }
        }

        /// <summary>The login name, so that a user written out names who it is.</summary>
        public override string ToString()
        {
            // The library's User does not override ToString, so it prints its type name; here a
            // loaded user prints its login name, and an unloaded one falls back to that default.
            return IsLoaded ? _loginName : base.ToString();
        }

        internal override void Read()
        {
            var values = _resolve();
            _id = Convert.ToInt32(values["Id"]);
            _loginName = values["LoginName"] as string;
            _title = values.ContainsKey("Title") ? values["Title"] as string : _loginName;
        }

        /// <summary>A loaded user from a user field's "id;#login" value; the system account for none.</summary>
        internal static User FromLookup(ClientContext context, string lookup)
        {
            Dictionary<string, object> values = null;
            if (!string.IsNullOrEmpty(lookup))
            {
                var parts = lookup.Split(new[] { ";#" }, 2, StringSplitOptions.None);
                int id;
                if (int.TryParse(parts[0], out id))
                {
                    values = SiteStore.FindUser(context, id)
                        ?? new Dictionary<string, object> { { "Id", id }, { "LoginName", parts.Length > 1 ? parts[1] : string.Empty } };
                }
            }
            if (values == null)
            {
                values = new Dictionary<string, object>
                {
                    { "Id", SiteStore.SystemAccountId },
                    { "LoginName", SiteStore.SystemAccountLogin },
                    { "Title", "System Account" }
                };
            }

            var captured = values;
            var user = new User(context, () => captured);
            user.Retrieve();
            return user;
        }
    }
}
