/*
 * Drives the running service from outside through each of its inputs and checks the call each job
 * makes to the fake web application held by the shared fixture. WebAppSink.Next blocks until a
 * call to the path arrives and throws on timeout. WaitUntil polls up to ten seconds for side
 * effects such as a deleted file or an emptied mailbox. The start/stop class builds its own
 * service and web fake, because it stops the service, and the shared collection keeps the two
 * classes from running at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Tests.Lpd;

namespace ZenmeBex.Tests.Service
{
    /// <summary>
    /// The jobs of the ZenmeBex Service (006), each from its listener to the REST call it makes to
    /// the web application.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class ZenmeBexServiceTests : IClassFixture<ZenmeBexServiceFixture>
    {
        private readonly ZenmeBexServiceFixture _fixture;

        public ZenmeBexServiceTests(ZenmeBexServiceFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void AnLpdJobIsAcceptedByTheServerAndItsDataFileRemoved()
        {
            // The file given to the LPR client is deleted in finally. The file checked below is
            // the one named by the call's filename field.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "%PDF-1.4\n%lpd job\n");
            try
            {
                LprClient.Print(ZenmeBexServiceFixture.LpdPort, "alice", "Quarterly", file);

                // Waits up to 20 seconds for the accept call. The path is matched without regard
                // to case.
                var accept = _fixture.WebApp.Next("Spooler/Accept");
                Assert.Equal("POST", accept.Method);
                Assert.Equal("alice", accept.Form["user"]);
                Assert.Equal("Quarterly", accept.Form["title"]);
                Assert.Equal("Pdf", accept.Form["pdl"]);
                Assert.Equal("lp", accept.Form["queue"]);
                Assert.Equal("127.0.0.1", accept.Form["sourceIP"]);
                // The control file's host: this machine's name, cut to 31 characters.
                Assert.Equal(new string(Dns.GetHostName().Take(31).ToArray()), accept.Form["hostname"]);
                var spooled = accept.Form["filename"];
                // Gives the service up to ten seconds to remove the file it reported.
                Assert.True(WaitUntil(() => !File.Exists(spooled)), "the data file was kept");
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ACardNumberFromANetworkReaderReleasesTheCardholdersJobs()
        {
            // Another reader's connection that stays open and silent holds up no other reader.
            using (new TcpClient("127.0.0.1", ZenmeBexServiceFixture.NetworkCardReaderPort))
            {
                // The card number is written and this connection closed at once, while the idle
                // first connection stays open around the check.
                using (var reader = new TcpClient("127.0.0.1", ZenmeBexServiceFixture.NetworkCardReaderPort))
                {
                    var card = Encoding.ASCII.GetBytes("04A1B2C3");
                    reader.GetStream().Write(card, 0, card.Length);
                }

                // Matching on the card number passes over other authentication calls, such as
                // those for the mail senders.
                var authentication = JObject.Parse(_fixture.WebApp.Next("api/Authentication", call => call.Body.Contains("04A1B2C3")).Body);
                Assert.Equal("04A1B2C3", (string)authentication["Card"]);
                Assert.Equal("True", (string)authentication["PrintAll"]);
                Assert.Equal("127.0.0.1", (string)authentication["Ip"]);
            }
        }

        [Fact]
        public void AKonicaMinoltaScanPutOnWebDavIsSentForProcessing()
        {
            // A fresh random name, so the file cannot already exist from another run.
            var name = "scan" + Guid.NewGuid().ToString("N") + "_2.kmcf";
            var request = WebRequest.CreateHttp($"http://127.0.0.1:{ZenmeBexServiceFixture.WebDavPort}/{name}");
            request.Method = "PUT";
            var content = Encoding.ASCII.GetBytes("<kmcf/>");
            using (var body = request.GetRequestStream())
            {
                body.Write(content, 0, content.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // 201 Created means the WebDAV listener stored a new resource.
                Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            }

            var path = _fixture.WebApp.Next("mfp/Upload/Start").Form["path"];
            // The reported path lies under webdav in the test's base directory and holds exactly
            // the bytes sent.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webdav", name), path);
            Assert.Equal("<kmcf/>", File.ReadAllText(path));
        }

        [Fact]
        public void AMailInAMobilePrintMailboxIsSpooledWithItsAttachmentThenDeleted()
        {
            // The mailbox is read every 30 seconds.
            var body = _fixture.WebApp.Next("Spooler/ConvertAndAccept", 90).Form;
            var attachment = _fixture.WebApp.Next("Spooler/ConvertAndAccept").Form;
            // Bob's subject is no login, so his mail goes by his address.
            var second = _fixture.WebApp.Next("Spooler/ConvertAndAccept").Form;

            Assert.Equal("alice", body["user"]);
            Assert.EndsWith("Email alice", body["title"]);
            // The spooled body file holds the mail text and the sender's address.
            var mhtml = File.ReadAllText(body["filename"]);
            Assert.Contains("Please print the attached report.", mhtml);
            Assert.Contains("alice@example.com", mhtml);

            Assert.Equal("alice", attachment["user"]);
            Assert.EndsWith("report.pdf", attachment["title"]);
            // The attachment keeps its own name inside the fixture's data folder.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "report.pdf"), attachment["filename"]);
            Assert.Equal(ZenmeBexServiceFixture.Attachment, File.ReadAllText(attachment["filename"]));
            Assert.Equal("bob", second["user"]);
            Assert.EndsWith("Email Minutes", second["title"]);

            // The count drops only when the session ends with QUIT, which applies the DELE marks.
            Assert.True(WaitUntil(() => _fixture.Mailbox.Count == 0), "the mail was left on the server");
        }

        private static bool WaitUntil(Func<bool> condition)
        {
            // Checks a ten-second limit between 100 ms sleeps. It returns false instead of
            // throwing, so each assertion keeps its own message.
            var until = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.Now > until)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(100);
            }
            return true;
        }
    }

    /// <summary>
    /// Starting and stopping the service opens and closes its listeners.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class ZenmeBexServiceStartStopTests
    {
        [Fact]
        public void TheServiceOpensEachListenerOnStartAndClosesThemOnStop()
        {
            var ports = new[]
            {
                ZenmeBexServiceFixture.LpdPort, ZenmeBexServiceFixture.WebDavPort,
                ZenmeBexServiceFixture.NetworkCardReaderPort, ZenmeBexServiceFixture.KonicaMinoltaPort
            };
            // Only the node lookup is answered. Every other call gets the default "0".
            using (var webApp = new WebAppSink(call => call.Path == "api/Node" ? "{\"Id\":1,\"Ip\":\"https://127.0.0.1:18264\"}" : null))
            using (var service = new TestZenmeBexService())
            {
                service.Start();
                foreach (var port in ports)
                {
                    Assert.True(ServicesCollection.WaitFor(port, true), $"nothing listens on {port}");
                }
                // The node lookup carries hostname=localhost in its query.
                Assert.Equal("localhost", webApp.Next("api/Node").Query["hostname"]);

                // Stops the service directly. The using block disposes it only after the ports are
                // checked closed.
                service.Halt();
                foreach (var port in ports)
                {
                    Assert.True(ServicesCollection.WaitFor(port, false), $"{port} is still listened on");
                }
            }
        }
    }
}
