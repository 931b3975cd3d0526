// Stand-in for Google.Apis.Admin.Directory.directory_v1: the directory's groups.
namespace Google.Apis.Admin.Directory.directory_v1
{
    public class GroupsResource
    {
        private readonly DirectoryService _service;

        internal GroupsResource(DirectoryService service)
        {
            _service = service;
        }

        public virtual ListRequest List()
        {
            return new ListRequest(_service);
        }

        public class ListRequest : DirectoryRequest<Data.Groups>
        {
            internal ListRequest(DirectoryService service) : base(service, "admin/directory/v1/groups")
            {
            }

            public virtual string Domain { get; set; }
        }
    }
}
