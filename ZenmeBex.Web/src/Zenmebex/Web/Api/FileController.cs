/*
 * Serves images and certificates to localhost callers. These files are stored as Base64 text,
 * either in a scan flow's output settings or in a user's certificate credential. Each action picks
 * the Base64 value and a MIME type and passes them to FileResult. FileResult decodes the value
 * into a 200 response, or answers 404 when the value is null or empty.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    [LocalhostAuthorize]
    public class FileController : ApiController
    {
        private readonly IScanFlowRepository _flowRepository;
        private readonly ICredentialRepository _credentialRepository;

        public FileController(IScanFlowRepository flowRepo, ICredentialRepository credentialRepo)
        {
            this._flowRepository = flowRepo;
            this._credentialRepository = credentialRepo;
        }

        [Route("api/file/watermark/{id}")]
        public IHttpActionResult GetWatermark(long id)
        {
            var flow = _flowRepository.Get(id);
            // A value starting with "i" is served as PNG and any other value as JPEG. A null value
            // is given JPEG here and then gets 404 from FileResult.
            var ext = (flow.Output.PdfWatermarkImageFile ?? "").StartsWith("i") ? "png" : "jpeg";
            return new FileResult(flow.Output.PdfWatermarkImageFile, "image/"+ext);
        }

        [Route("api/file/signature/{id}")]
        public IHttpActionResult GetSignature(long id)
        {
            var flow = _flowRepository.Get(id);
            return new FileResult(flow.Output.PdfSignatureImageFile, "image/jpeg");
        }

        [Route("api/file/flowcertificate/{id}")]
        public IHttpActionResult GetFlowCertificate(long id)
        {
            var flow = _flowRepository.Get(id);
            return new FileResult(flow.Output.PdfSignatureCertificateFile, "application/x-pkcs12");
        }

        [Route("api/file/usercertificate/{id}")]
        public IHttpActionResult GetUserCertificate(long id)
        {
            // Only the first UserCertificate credential of that user id is used. Its Value is JSON
            // whose Certificate field holds the Base64 file.
            var cred = _credentialRepository.All()
                .FirstOrDefault(e => e.User.Id == id && e.Type == Contracts.Entities.CredentialType.UserCertificate);
            var json = cred != null ? JsonConvert.DeserializeObject<UserCertificate>(cred.Value) : null;
            return new FileResult(json?.Certificate, "application/x-pkcs12");
        }
    }

    public class FileResult : IHttpActionResult {
        private readonly string _base64;
        private readonly string _mimetype;

        public FileResult(string base64, string mimetype)
        {
            _base64 = base64;
            _mimetype = mimetype;
        }

        public string FilePath { get; private set; }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            var response = !string.IsNullOrEmpty(_base64)
                ? new HttpResponseMessage(HttpStatusCode.OK)
                : new HttpResponseMessage(HttpStatusCode.NotFound);

            if(!string.IsNullOrEmpty(_base64))
            {
                // Convert.FromBase64String throws a FormatException when the stored text is not
                // valid Base64.
                response.Content = new ByteArrayContent(Convert.FromBase64String(_base64));
                response.Content.Headers.ContentType = new MediaTypeHeaderValue(_mimetype);
            }

            return Task.FromResult(response);
        }
    }
}
