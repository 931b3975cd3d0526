/*
 * Starts the real service once per test class against two in-process fakes: a POP3 mailbox holding
 * two prepared mails, and a web application whose replies come from Answer. The constructor makes
 * the data folder, starts both fakes, starts the service, and waits until the card-reader port
 * listens. Dispose stops the service before closing the fakes. TestZenmeBexService exists only to
 * reach the protected start and stop handlers.
 */
using System;
using System.IO;
using System.Text;
using ZenmeBex.Service;
using ZenmeBex.Tests.Lpd;

namespace ZenmeBex.Tests.Service
{
    /// <summary>
    /// ZenmeBexService as mono-service runs it: OnStart, then OnStop.
    /// </summary>
    internal sealed class TestZenmeBexService : ZenmeBexService
    {
        public void Start()
        {
            // Passes an empty argument array, as a start with no arguments would.
            OnStart(new string[0]);
        }

        public void Halt()
        {
            OnStop();
        }
    }

    /// <summary>
    /// The service started against the test web application, with one mobile print mailbox on a
    /// POP3 test server that holds a mail from alice, whose subject is her login, and one from bob,
    /// whose subject is no login.
    /// </summary>
    public sealed class ZenmeBexServiceFixture : IDisposable
    {
        /// <summary>
        /// The decoded content that the mailbox test expects in the saved attachment. Mail carries
        /// it base64-encoded.
        /// </summary>
        public const string Attachment = "%PDF-1.4\n%attached report\n";

        /// <summary>
        /// A multipart mail joined with CRLF: a text part and a PDF attachment named report.pdf.
        /// Its subject is the login that Answer recognises.
        /// </summary>
        public static readonly string Mail = string.Join("\r\n",
            "From: Alice Smith <alice@example.com>",
            "To: print@example.com",
            "Subject: alice",
            "Date: Mon, 14 Dec 2026 10:00:00 +0000",
            "MIME-Version: 1.0",
            "Content-Type: multipart/mixed; boundary=\"b1\"",
            "",
            "--b1",
            "Content-Type: text/plain; charset=utf-8",
            "",
            "Please print the attached report.",
            "--b1",
            "Content-Type: application/pdf; name=\"report.pdf\"",
            "Content-Disposition: attachment; filename=\"report.pdf\"",
            "Content-Transfer-Encoding: base64",
            "",
            Convert.ToBase64String(Encoding.ASCII.GetBytes(Attachment)),
            "--b1--",
            "");

        /// <summary>
        /// A plain-text mail whose subject matches no login, so only its sender address can tie it
        /// to a user.
        /// </summary>
        public static readonly string SecondMail = string.Join("\r\n",
            "From: Bob Brown <bob@example.com>",
            "To: print@example.com",
            "Subject: Minutes",
            "Date: Mon, 14 Dec 2026 10:05:00 +0000",
            "MIME-Version: 1.0",
            "Content-Type: text/plain; charset=utf-8",
            "",
            "Please print the minutes.",
            "");

        private readonly TestZenmeBexService _service = new TestZenmeBexService();

        public ZenmeBexServiceFixture()
        {
            // The mailbox test expects attachments saved in this folder under the base directory.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            Mailbox = new Pop3Sink("print", "secret", Mail, SecondMail);
            WebApp = new WebAppSink(Answer);
            // Both fakes must already listen, since Answer hands the service the mailbox's port at
            // api/mailboxes.
            _service.Start();
            // The card-reader port listening is taken as the sign that the service is up before
            // any test runs.
            ServicesCollection.WaitFor(NetworkCardReaderPort, true);
        }

        /// <summary>
        /// Fixed ports of the service's listeners. The start/stop test checks all four.
        /// </summary>
        public const int LpdPort = 18515;

        public const int WebDavPort = 18269;

        public const int NetworkCardReaderPort = 14263;

        public const int KonicaMinoltaPort = 14267;

        internal WebAppSink WebApp { get; }

        internal Pop3Sink Mailbox { get; }

        public void Dispose()
        {
            // Halts the service before closing its fakes, so it is stopped before they go away.
            _service.Halt();
            _service.Dispose();
            WebApp.Dispose();
            Mailbox.Dispose();
        }

        private string Answer(WebAppSink.Call call)
        {
            // Compared in lower case, so the service's "api/Authentication" matches the case
            // label.
            switch (call.Path.ToLowerInvariant())
            {
                case "api/mailboxes":
                    // Points the service at the POP3 fake's port with its user and password.
                    return "[{\"Id\":1,\"FlowId\":0,\"InboxType\":0,\"Server\":\"127.0.0.1\",\"Port\":" + Mailbox.Port +
                           ",\"UseSsl\":false,\"Username\":\"print\",\"Password\":\"secret\",\"AllowGuests\":false}]";
                case "api/authentication":
                    // The web application binds the credential's name (api/Authentication's Login, Email).
                    if (call.Body.Contains("\"Login\":\"alice\""))
                    {
                        return "{\"Id\":7,\"Name\":\"Alice\",\"Credentials\":[{\"Type\":0,\"Value\":\"alice\"}]}";
                    }
                    return call.Body.Contains("\"Email\":\"bob@example.com\"")
                        ? "{\"Id\":8,\"Name\":\"Bob\",\"Credentials\":[{\"Type\":0,\"Value\":\"bob\"}]}"
                        : "null";
                case "api/node":
                    return "{\"Id\":1,\"Hostname\":\"localhost\",\"Ip\":\"https://127.0.0.1:18264\"}";
                case "mfp/upload/start":
                    return "\"done\"";
                // A Konica Minolta panel at 127.0.0.1 (login and password) with one job held for alice.
                case "api/device":
                    return "{\"Id\":3,\"Ip\":\"127.0.0.1\",\"License\":1,\"AuthenticationMethod\":2}";
                case "api/connector":
                    return "[{\"Id\":-1,\"Name\":\"Waiting\",\"State\":1}]";
                case "api/job":
                    return "[{\"Id\":11,\"Title\":\"report.pdf\"}]";
                case "api/print":
                case "api/parameter":
                    return "true";
                case "localization/index":
                    return "{}";
                default:
                    // Unlisted paths get "0", the same text WebAppSink sends when an answer is
                    // null.
                    return "0";
            }
        }
    }
}
