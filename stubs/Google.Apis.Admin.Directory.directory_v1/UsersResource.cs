// Stand-in for Google.Apis.Admin.Directory.directory_v1: the directory's users.
namespace Google.Apis.Admin.Directory.directory_v1
{
    public class UsersResource
    {
        private readonly DirectoryService _service;

        internal UsersResource(DirectoryService service)
        {
            _service = service;
        }

        /// <summary>
        /// Lists the users (one page per Execute; PageToken picks the page).
        /// </summary>
        public virtual ListRequest List()
        {
            return new ListRequest(_service);
        }

        public class ListRequest : DirectoryRequest<Data.Users>
        {
            internal ListRequest(DirectoryService service) : base(service, "admin/directory/v1/users")
            {
            }

            public virtual string Domain { get; set; }

            public virtual string Query { get; set; }

            public virtual OrderByEnum? OrderBy { get; set; }

            public virtual ProjectionEnum? Projection { get; set; }

            public virtual string PageToken { get; set; }

            public enum OrderByEnum
            {
                Email
            }

            public enum ProjectionEnum
            {
                Full
            }
        }
    }
}
