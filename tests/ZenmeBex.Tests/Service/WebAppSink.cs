using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ZenmeBex.Tests.Service
{
    /// <summary>
    /// Plays the web application (016) for the services: it records each REST call and answers
    /// it with what the test gives for its path (else "0").
    /// </summary>
    internal sealed class WebAppSink : IDisposable
    {
        public const string Url = "http://127.0.0.1:18080/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, BlockingCollection<Call>> _calls = new ConcurrentDictionary<string, BlockingCollection<Call>>(StringComparer.OrdinalIgnoreCase);
        private readonly Func<Call, string> _answer;

        public WebAppSink(Func<Call, string> answer = null)
        {
            _answer = answer ?? (call => null);
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The next call to the path (case-insensitive), waiting for it up to the timeout.
        /// </summary>
        public Call Next(string path, int seconds = 20)
        {
            return Next(path, call => true, seconds);
        }

        /// <summary>
        /// The next call to the path that matches; the calls before it are passed over.
        /// </summary>
        public Call Next(string path, Func<Call, bool> match, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            Call call;
            while (Calls(path).TryTake(out call, Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds)))
            {
                if (match(call))
                {
                    return call;
                }
            }
            throw new TimeoutException("No call to " + path);
        }

        private BlockingCollection<Call> Calls(string path)
        {
            return _calls.GetOrAdd(path, e => new BlockingCollection<Call>());
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    var context = _listener.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    var call = new Call(context.Request.HttpMethod, context.Request.Url, body);
                    var answer = Encoding.UTF8.GetBytes(_answer(call) ?? "0");
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                    Calls(call.Path).Add(call);
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException || e is IOException)
            {
                // Dispose closed the listener, or the connection of a call being read.
            }
        }

        internal sealed class Call
        {
            public Call(string method, Uri url, string body)
            {
                Method = method;
                Path = url.AbsolutePath.TrimStart('/');
                Query = Parse(url.Query.TrimStart('?'));
                Body = body;
                Form = Parse(body);
            }

            public string Method { get; }

            public string Path { get; }

            public NameValueCollection Query { get; }

            public string Body { get; }

            /// <summary>
            /// The body read as form fields (RestSharp's parameters of a POST).
            /// </summary>
            public NameValueCollection Form { get; }

            /// <summary>
            /// Reads "a=1&amp;b=2" without System.Web: under Mono, System.Web's HttpUtility puts the
            /// web configuration in the place of the test's, whose settings the services read.
            /// </summary>
            private static NameValueCollection Parse(string text)
            {
                var fields = new NameValueCollection();
                foreach (var field in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var pair = field.Split(new[] { '=' }, 2);
                    fields.Add(Decode(pair[0]), pair.Length > 1 ? Decode(pair[1]) : string.Empty);
                }
                return fields;
            }

            private static string Decode(string text)
            {
                return Uri.UnescapeDataString(text.Replace('+', ' '));
            }
        }
    }
}
