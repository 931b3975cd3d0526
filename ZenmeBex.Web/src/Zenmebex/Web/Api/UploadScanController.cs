using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
	public class UploadScanController : ApiController
	{
		[HttpsAuthorize]
		public async Task<HttpResponseMessage> PostFormData()
		{
			// Check whether the POST operation is MIME or not
			if (!Request.Content.IsMimeMultipartContent())
			{
				throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
			}

			HttpServerUtility server = HttpContext.Current.Server;

			// Create a directory for upload, if it does not exist
			DirectoryInfo dic = Directory.CreateDirectory(server.MapPath("~/App_Data/Upload"));
			var path = dic.FullName;

			// Read the MIME multipart asynchronously content using the stream provider we just created.
			var provider = new CustomMultipartFormDataStreamProvider(path);
			await Request.Content.ReadAsMultipartAsync(provider);

			// Collect all received form fields
			var formData = provider.FormData.AllKeys.ToDictionary(key => key, key => provider.FormData[key]);

			return Request.CreateResponse(HttpStatusCode.OK, formData);
		}
	}

	public class CustomMultipartFormDataStreamProvider : MultipartFormDataStreamProvider
	{
		public CustomMultipartFormDataStreamProvider(string path) : base(path)
		{
		}

		// Generate local filename for all received files
		public override string GetLocalFileName(HttpContentHeaders headers)
		{
			// Use the sent file name without its quotes and without any directory part
			return Path.GetFileName(headers.ContentDisposition.FileName.Replace("\"", string.Empty));
		}
	}
}
