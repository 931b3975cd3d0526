// Stand-in for Dropbox.Api: the response of a download route (metadata plus content).
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Dropbox.Api.Stone
{
    public interface IDownloadResponse<TResponse> : IDisposable
    {
        TResponse Response { get; }

        Task<byte[]> GetContentAsByteArrayAsync();

        Task<Stream> GetContentAsStreamAsync();

        Task<string> GetContentAsStringAsync();
    }

    internal class DownloadResponse<TResponse> : IDownloadResponse<TResponse>
    {
        private readonly byte[] _content;

        internal DownloadResponse(TResponse response, byte[] content)
        {
            Response = response;
            _content = content;
        }

        public TResponse Response { get; private set; }

        public Task<byte[]> GetContentAsByteArrayAsync()
        {
            return Task.FromResult((byte[])_content.Clone());
        }

        public Task<Stream> GetContentAsStreamAsync()
        {
            return Task.FromResult<Stream>(new MemoryStream(_content, false));
        }

        public Task<string> GetContentAsStringAsync()
        {
            return Task.FromResult(Encoding.UTF8.GetString(_content));
        }

        /// <summary>
        /// Empty here, so the content stays readable after disposal, whereas Dropbox.Api's response
        /// disposes the HTTP response it holds.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
