using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Xerox;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The Xerox side of the web application: the JBA accounting log, SOAP calls of XeroxProxy to a
    /// fake device on loopback.
    /// </summary>
    public class XeroxTests
    {
        /// <summary>
        /// The CSV header the JbaParser reads; each row below gives its ten fields in this column
        /// order.
        /// </summary>
        private const string Header = "Job ID,Job Type,Job Name,User ID,Account ID,Completion Date/Time,Paper Size,Sheets,B/W Impressions,Color Impressions";

        [Fact]
        public void JbaLogGivesACopyPerJobWithOneAccountingPerPaperSize()
        {
            // Three rows, two jobs: a print whose quoted title contains a comma, and copy 118,
            // whose two rows differ only in paper size and impressions.
            var parser = new JbaParser(Header + "\r\n"
                + "0x1f:117,Print,\"Report, final\",OD:5,ODP:7,2026-12-13 10:15:00,210 X 297,3,6,0\r\n"
                + "118,Copy,Copy,jdoe,ODP:0,2026-12-13 10:20:00,210 X 297,2,2,0\r\n"
                + "118,Copy,Copy,jdoe,ODP:0,2026-12-13 10:20:00,297 X 420,1,0,1\r\n");

            Assert.True(parser.Parse());
            // Rows sharing Job ID 118 are merged, so three rows give two copies.
            Assert.Equal(2, parser.Result.Count);
            var print = parser.Result.First();
            // The Job ID becomes the name as written, prefix and colon included.
            Assert.Equal("0x1f:117", print.Name);
            Assert.Equal(JobType.Print, print.Type);
            // The quotes keep the comma inside the title instead of splitting the field.
            Assert.Equal("Report, final", print.Title);
            // "OD:5" in User ID gives owner 5, and "ODP:7" in Account ID gives project 7.
            Assert.Equal(5, print.Owner);
            Assert.Equal(7, print.Project.Id);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 15, 0), print.Finished);
            // 210 X 297 maps to A4; one paper size gives one accounting, here with 6 black and
            // white impressions.
            var a4 = Assert.Single(print.Accountings);
            Assert.Equal(PaperFormat.A4, a4.Format);
            Assert.Equal(6, a4.BlackwhiteImpression);

            var copy = parser.Result.Last();
            Assert.Equal(JobType.Copy, copy.Type);
            Assert.Equal("jdoe", copy.JobOwner);
            // A User ID without the OD: prefix stays as JobOwner with owner 0, and account ODP:0
            // gives no project.
            Assert.Equal(0, copy.Owner);
            Assert.Null(copy.Project);
            // Accountings keep row order: 210 X 297 then 297 X 420, that is A4 then A3.
            Assert.Equal(new[] { PaperFormat.A4, PaperFormat.A3 }, copy.Accountings.Select(e => e.Format).ToArray());
            // The A3 row's single colour impression.
            Assert.Equal(1, copy.Accountings[1].StandardColourImpression);
            Assert.True(copy.HasAccountingInfo());
        }

        /// <summary>
        /// Each case spoils the log one way: a row with too few fields, an unreadable date, or a
        /// header with only two columns.
        /// </summary>
        [Theory]
        [InlineData(Header + "\r\n118,Copy,Copy,jdoe,ODP:0,2026-12-13 10:20:00,210 X 297,2\r\n")]
        [InlineData(Header + "\r\n118,Copy,Copy,jdoe,ODP:0,yesterday,210 X 297,2,2,0\r\n")]
        [InlineData("Job ID,Job Type\r\n118,Copy\r\n")]
        public void AJbaLogThatCantBeReadIsRefused(string log)
        {
            Assert.False(new JbaParser(log).Parse());
        }

        [Fact]
        public void AnEmptyJbaLogHasNoJobs()
        {
            // An empty string parses as a log without rows rather than failing.
            var parser = new JbaParser(string.Empty);

            Assert.True(parser.Parse());
            Assert.Empty(parser.Result);
        }

        [Fact]
        public void DeviceInformationIsAskedOverSoapAndItsCanvasRead()
        {
            // This document goes inside the Information element as escaped text, so its markup
            // arrives as entities and the proxy reads it as a string and parses it again.
            var info = "<DeviceInformation xmlns=\"http://schemas.xerox.com/office/cui/deviceinformation/1\"><display><canvasSize><width>800</width><height>480</height></canvasSize></display></DeviceInformation>";
            // Each test uses its own port so the fakes don't clash.
            using (var device = new FakeXeroxDevice(18741, "<GetDeviceInformationResponse xmlns=\"http://www.xerox.com/webservices/office/device_configuration/1\"><Information>" + SecurityElement.Escape(info) + "</Information></GetDeviceInformationResponse>"))
            {
                // The port travels in the device's Ip field.
                var information = XeroxProxy.DeviceInformation(new Device { Ip = "127.0.0.1:18741" });

                Assert.Equal(800, information.display.canvasSize.width);
                Assert.Equal(480, information.display.canvasSize.height);
                // The request goes to the device configuration service path, with the request
                // element named in the body.
                Assert.Equal("/webservices/office/device_configuration/1/", device.Path);
                Assert.Contains("GetDeviceInformationRequest", device.Body);
            }
        }

        [Fact]
        public void TheLayersStatusIsTheDevicesRegistrationOfZenmeBex()
        {
            // A registration that lists an entry named ZenmeBex, for which Status is expected to
            // be true.
            var registration = "<GetRegistrationResponse xmlns=\"http://www.xerox.com/webservices/office/cuiregistration/1\"><entry><Name>ZenmeBex</Name></entry><checksum>c1</checksum></GetRegistrationResponse>";
            using (var device = new FakeXeroxDevice(18742, registration))
            {
                Assert.True(new XeroxLayer(new Device { Ip = "127.0.0.1:18742" }).Status());
                // The request names the registration in a lowercase name element, unlike the Name
                // in the response.
                Assert.Contains("<name>ZenmeBex</name>", device.Body);
                // The device's credentials go in a WS-Security header, the password hashed.
                Assert.Contains("<wsse:Username>admin</wsse:Username>", device.Body);
                // The username and digest sit in the header, and the last check requires that the
                // given plain string appears nowhere in the body.
                Assert.Contains("#PasswordDigest", device.Body);
                Assert.DoesNotContain("1111", device.Body);
            }

            var fault = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>No such registration.</faultstring></soap:Fault>";
            // A SOAP fault sent with HTTP 500 makes Status return false rather than throw.
            using (new FakeXeroxDevice(18743, fault, HttpStatusCode.InternalServerError))
            {
                Assert.False(new XeroxLayer(new Device { Ip = "127.0.0.1:18743" }).Status());
            }
        }

        [Fact]
        public void AJobApprovalThatFailsRejectsTheJob()
        {
            // Outside a web request the asking device can't be told, so the approval fails.
            var payload = new StringWriter();
            // The payload is XML-serialized to a string because the request carries it as text in
            // JobLimitsDeviceClientSchema_JobApprovalRequestPayload.
            new System.Xml.Serialization.XmlSerializer(typeof(JobApprovalRequestPayload)).Serialize(payload, new JobApprovalRequestPayload
            {
                JobIdentifier = new ZenmeBex.Web.Helpers.CTJobIdentifier { JobIdentifierType = "JobId", JobIdentifierString = "copy:7" },
                JobType = "Copy",
                AcctInfo = new[] { new AcctInfo { AcctAttrName = "XRX_USERID", AcctAttrValue = "OD:1" } }
            });

            // Only the timeout and the payload are set on the request.
            var response = new JobLimit().JobApproval(new JobApprovalRequestType { ApplicationTimeout = 10, JobLimitsDeviceClientSchema_JobApprovalRequestPayload = payload.ToString() });

            // The decision comes back inside the serialized response payload string.
            Assert.Contains("<ProceedState>Reject</ProceedState>", response.JobLimitsDeviceClientSchema_JobApprovalResponsePayload);
        }

        /// <summary>
        /// A Xerox device's web services on loopback: answers every SOAP request with the given body
        /// (or the one made from the request's) and keeps the path and body of the last request.
        /// </summary>
        internal sealed class FakeXeroxDevice : IDisposable
        {
            /// <summary>
            /// Closed by Dispose, which makes the blocking GetContext throw and ends the serving
            /// loop.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();
            /// <summary>
            /// The task running the accept loop; it ends once the listener closes.
            /// </summary>
            private readonly Task _serving;

            /// <summary>
            /// Sends the same fixed body for every request.
            /// </summary>
            public FakeXeroxDevice(int port, string answer, HttpStatusCode status = HttpStatusCode.OK) : this(port, request => answer, status)
            {
            }

            /// <summary>
            /// The answer function gets the request body, so a reply can depend on what was asked.
            /// </summary>
            public FakeXeroxDevice(int port, Func<string, string> answer, HttpStatusCode status = HttpStatusCode.OK)
            {
                _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                _listener.Start();
                _serving = Task.Run(() =>
                {
                    while (_listener.IsListening)
                    {
                        HttpListenerContext context;
                        // Either exception means the listener was closed, so the loop returns
                        // without error.
                        try { context = _listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                        // Path and Body are overwritten on each request, so a test sees only the
                        // last one; they are set on the listener's task and read from the test's
                        // thread.
                        Path = context.Request.Url.AbsolutePath;
                        Body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        // Wraps the answer in a SOAP 1.1 envelope behind an XML declaration,
                        // encoded as UTF-8 to match the content type.
                        var bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer(Body) + "</soap:Body></soap:Envelope>");
                        // The same status goes with every reply, for example 500 in the fault
                        // case.
                        context.Response.StatusCode = (int)status;
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        // Close sends the response and releases the context before the next
                        // GetContext.
                        context.Response.Close();
                    }
                });
            }

            public string Path { get; private set; }

            public string Body { get; private set; }

            public void Dispose()
            {
                // Stops listening and unblocks the serving loop.
                _listener.Close();
            }
        }
    }

    /// <summary>
    /// The convenience authentication service (XeroxAuthentication) with the seeded database.
    /// </summary>
    [Collection("Database")]
    public class XeroxAuthenticationTests
    {
        [Fact]
        public void ConvenienceAuthenticationAsksForThePinAndAllowsTheUserItNames()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // Built on a fresh Config rather than the static one.
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), new Config());
                // A PIN-authenticating device with a full licence; each handshake below starts
                // from it.
                var device = new Device { Ip = "127.0.0.1", AuthenticationMethod = AuthenticationMethods.Pin, License = MfpLicense.Full };

                // A request without FieldID opens the exchange and is answered with a masked
                // prompt for the field "pin".
                var first = XeroxAuthentication.Answer(new AuthenticationHandshake(device), new ValidateAndContinueRequest { SessionID = "s1" }, service);
                Assert.Equal("pin", first.Prompt.FieldID);
                Assert.True(first.Prompt.MaskInput);

                // Kept in a variable so its State can be read after the answer.
                var session = new AuthenticationHandshake(device);
                // PIN "admin" from the seeded data names user 1, who is given to the device as
                // account "OD:1".
                var allowed = XeroxAuthentication.Answer(session, new ValidateAndContinueRequest { SessionID = "s1", FieldID = "pin", Value = "admin" }, service);
                Assert.Equal("OD:1", allowed.AccessAllowed.AcctUserID);
                Assert.Equal(AuthenticationState.Authenticated, session.State);

                // A wrong PIN yields no AccessAllowed and a Confirm instead.
                var refused = XeroxAuthentication.Answer(new AuthenticationHandshake(device), new ValidateAndContinueRequest { SessionID = "s2", FieldID = "pin", Value = "wrong" }, service);
                Assert.Null(refused.AccessAllowed);
                Assert.NotNull(refused.Confirm);
            }
        }
    }
}
