// Stand-in for Google.Apis.Admin.Directory.directory_v1: the members of a group.
namespace Google.Apis.Admin.Directory.directory_v1
{
    public class MembersResource
    {
        private readonly DirectoryService _service;

        internal MembersResource(DirectoryService service)
        {
            _service = service;
        }

        /// <summary>
        /// Lists the members of the group (its e-mail address or id).
        /// </summary>
        public virtual ListRequest List(string groupKey)
        {
            return new ListRequest(_service, groupKey);
        }

        public class ListRequest : DirectoryRequest<Data.Members>
        {
            internal ListRequest(DirectoryService service, string groupKey)
                : base(service, "admin/directory/v1/groups/" + System.Uri.EscapeDataString(groupKey ?? string.Empty) + "/members")
            {
                GroupKey = groupKey;
            }

            public virtual string GroupKey { get; private set; }
        }
    }
}
