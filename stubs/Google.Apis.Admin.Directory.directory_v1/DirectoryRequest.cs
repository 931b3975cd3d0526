// Stand-in for Google.Apis.Admin.Directory.directory_v1: a request to the Directory service, which fails.
using System.Net.Http;

namespace Google.Apis.Admin.Directory.directory_v1
{
    /// <summary>
    /// A request that Execute would send to Google's Directory service. The service can't be
    /// reached from here, so Execute throws HttpRequestException, as the library does when the
    /// network can't reach Google; no data is made up.
    /// </summary>
    public abstract class DirectoryRequest<TResponse>
    {
        private readonly DirectoryService _service;
        private readonly string _path;

        internal DirectoryRequest(DirectoryService service, string path)
        {
            _service = service;
            _path = path;
        }

        public TResponse Execute()
        {
            throw new HttpRequestException(string.Format(
                "Google's Directory service ({0}{1}) cannot be reached from this machine.", _service.BaseUri, _path));
        }
    }
}
