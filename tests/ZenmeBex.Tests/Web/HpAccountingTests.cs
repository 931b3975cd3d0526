/*
 * Checks how HP job statistics become copies with their accounting. The end-to-end test saves a
 * device and a user, then calls Post. Post self-hosts the statistics agent, makes the SOAP call a
 * device would make, and catches the JSON the agent posts to a local listener. The test then feeds
 * that body to CopyController three times and reads back what was stored. The other tests call
 * AccountingParser.ParseJob on statistics built with Job and Printed, or call
 * StatisticAgent.EndJobNotification directly with statistics it cannot read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using System.Web.Hosting;
using System.Xml;
using Newtonsoft.Json;
using OXPd.Common;
using OXPd.Domain.Job;
using OXPd.Domain.Media;
using OXPd.Domain.Security;
using OXPd.Domain.Statistics;
using OXPd.Service.StatisticsAgent;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using CopyController = ZenmeBex.Web.Api.CopyController;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.hp;
using JobInfo = OXPd.Domain.Statistics.JobInfo;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The HP statistics callback: the device calls StatisticAgent.EndJobNotification (SOAP 1.2 on
    /// the endpoint MyServiceHostFactory sets up, here self-hosted on 127.0.0.1:18602),
    /// AccountingParser turns the job statistics into a Copy with its accounting, and the agent
    /// posts it to api/Copy on this machine (here a listener on port 18601, the port of the http
    /// binding in the tests' applicationHost.config), where Api/CopyController saves it.
    /// </summary>
    [Collection("Database")]
    public class HpAccountingTests
    {
        /// <summary>
        /// Written into the applicationHost.config binding by Post and used as the listener's port,
        /// so the agent's post to api/Copy reaches the listener only while both use this value.
        /// </summary>
        private const int Port = 18601;

        /// <summary>
        /// The address the service host opens on and the address the device channel sends to; both
        /// come from this one constant.
        /// </summary>
        private const string AgentUri = "http://127.0.0.1:18602/hpStatistic";

        /// <summary>
        /// One job of 2 A4 sheets printed on both sides, with a colour front and a black back, so
        /// the accounting expected later is 2 sheets, 2 black-and-white and 2 colour impressions;
        /// the user name is replaced per run with the tagged login.
        /// </summary>
        private const string CopyJob = @"<JobStatisticsData>
  <jobInfo><jobCategory>CATEGORY_PRINT</jobCategory><jobDataSource>SOURCE_LOCAL_COPY</jobDataSource>
    <applicationName>Copy</applicationName><jobDoneTimestamp><time>2026-12-13T10:15:00</time></jobDoneTimestamp>
    <jobDoneStatus>DONE_SUCCESS</jobDoneStatus></jobInfo>
  <printInfo><printedSheetInfo><printedSheetSets>
    <PrintedSheetSet><mediaSizeId>ID_A4</mediaSizeId><count>2</count><plex>TWO_SIDED_L</plex>
      <frontImpressionClassification>COLOR</frontImpressionClassification><backImpressionClassification>BLACK</backImpressionClassification></PrintedSheetSet>
  </printedSheetSets></printedSheetInfo></printInfo>
  <extendedUserInfo><authenticatedUserInfo><userName>jnovak</userName></authenticatedUserInfo></extendedUserInfo>
</JobStatisticsData>";

        [Fact]
        public void ACopyJobsStatisticsFromTheDeviceAreSavedForTheSignedInUserOrElseForTheAdministrator()
        {
            // Eight hex characters of a new GUID keep this run's device name and login apart from
            // rows earlier runs left in the shared database.
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Each octet is the character code of a tag character modulo 200; for a tag starting
            // "3f" that is '3' = 51 and 'f' = 102, giving 10.9.51.102.
            var ip = "10.9." + (tag[0] % 200) + "." + (tag[1] % 200);
            using (var db = new ZenmeBexDbContext())
            {
                // A known device at this address is needed: the third post below uses an address
                // with no device and is refused.
                new DeviceRepository(db).Update(new Device { Name = "HP " + tag, Ip = ip, Vendor = Vendors.HewlettPackard, License = MfpLicense.NoLicense });
                var user = new User { Name = "Jan", Surname = "Novak", Department = db.Departments.Find(1L), UpdatedAt = DateTime.Now };
                // This login replaces the payload's user name, so the copy the agent posts
                // resolves to this user.
                user.Credentials.Add(new Credential(CredentialType.Login, "jn-" + tag));
                new UserRepository(db).Update(user);
            }
            // On a thread of its own: under Mono the service host leaves its completed transaction
            // scope on the thread that opens and closes it, where no database connection opens.
            var body = Task.Factory.StartNew(() => Post(CopyJob.Replace("jnovak", "jn-" + tag), ip), TaskCreationOptions.LongRunning).Result;

            // The body as the web application's /api/Copy gets it: for the signed-in user, for a user
            // it does not know (saved for the Administrator), and from a device it does not know.
            using (var db = new ZenmeBexDbContext())
            {
                var controller = new CopyController(new CopyRepository(db), new UserRepository(db), new DeviceRepository(db), new ProjectRepository(db));
                // The user is known, so the copy is saved for them.
                Assert.True(controller.Post(JsonConvert.DeserializeObject<Copy>(body)));
                // An unknown login is still saved and returns true; the later asserts show it goes
                // to user 1 with the login at the front of the job title.
                Assert.True(controller.Post(JsonConvert.DeserializeObject<Copy>(body.Replace("jn-" + tag, "nobody-" + tag))));
                // No device has this address, so the post returns false and nothing is saved,
                // which leaves exactly two copies for the tagged address.
                Assert.False(controller.Post(JsonConvert.DeserializeObject<Copy>(body.Replace(ip, "10.255.255.254"))));
            }
            using (var db = new ZenmeBexDbContext())
            {
                // Filtering by this run's address isolates its rows, and ordering by Id puts the
                // known user's copy first.
                var copies = new CopyRepository(db).All(e => e.User, e => e.Device, e => e.Job).Where(e => e.Device.Ip == ip).OrderBy(e => e.Id).ToList();
                Assert.Equal(2, copies.Count);
                Assert.Equal("jn-" + tag, copies[0].User.Credentials.First(e => e.Type == CredentialType.Login).Value);
                Assert.Equal(JobType.Copy, copies[0].Type);
                Assert.Equal(CopyState.Printed, copies[0].State);
                Assert.Equal(JobState.ProcessedCopied, copies[0].Job.State);
                var first = copies[0].Id;
                // Single also checks that the one A4 sheet set produced exactly one accounting
                // row.
                var accounting = db.Set<Accounting>().Single(e => e.Copy.Id == first);
                // 2 duplex sheets: the 2 colour fronts give 2 colour impressions and the 2 black
                // backs give 2 black-and-white impressions.
                Assert.Equal(new[] { 2, 2, 2 }, new[] { accounting.Sheets, accounting.BlackwhiteImpression, accounting.StandardColourImpression });
                // The copy for the unknown login falls back to the user with Id 1.
                Assert.Equal(1, copies[1].User.Id);
                Assert.StartsWith("nobody-" + tag + ": ", copies[1].Job.Title);
            }
        }

        [Fact]
        public void StatisticsThatCannotBeReadAreSavedForLaterAndStillAcknowledged()
        {
            // The folder the agent saves unreadable statistics to; it is created here because the
            // test skips the application's start.
            var folder = Path.Combine(Path.GetTempPath(), "zenmebex", "jba");
            Directory.CreateDirectory(folder); // as the application's start does
            // Renaming the printedSheetSets wrapper to x leaves the sheet sets where they cannot
            // be read.
            var payload = Payload(CopyJob.Replace("<printedSheetInfo><printedSheetSets>", "<printedSheetInfo><x>").Replace("</printedSheetSets></printedSheetInfo>", "</x></printedSheetInfo>"));

            // Called without a host or channel; the last argument ends the saved file's name, as
            // the search pattern below shows.
            var ack = new StatisticAgent().EndJobNotification("dev-1", "job-2", 2, payload, "hp-accounting-test");

            // Unreadable statistics are still acknowledged with OK.
            Assert.Equal(Ack.OK, ack);
            var saved = Directory.GetFiles(folder, "*-hp-accounting-test.hp");
            try
            {
                // Single requires exactly one saved file, and the user name shows it holds the raw
                // statistics.
                Assert.Contains("jnovak", File.ReadAllText(Assert.Single(saved)));
            }
            finally
            {
                // Deleting in finally keeps leftover files from breaking Single in a later run.
                Array.ForEach(saved, File.Delete);
            }
        }

        [Fact]
        public void APrintJobCountsSheetsPerFormatAndTheBackSideOnlyWhenDuplex()
        {
            var data = Job(JobCategory.CATEGORY_PRINT, JobDataSource.SOURCE_NETWORK, "Word");
            // Driver info supplies the owner and the title for a network print job.
            data.driverInfo = new DriverInfo { applicationName = "Word", fileName = "report.docx", userName = "driveruser" };
            data.printInfo = new PrintInfo { printedSheetInfo = new PrintedSheetInfo { printedSheetSets = new[]
            {
                Printed(MediaSizeId.ID_A4, 4, Plex.TWO_SIDED_L, ImpressionClassification.COLOR, ImpressionClassification.BLACK),
                Printed(MediaSizeId.ID_A4, 3, Plex.ONE_SIDED, ImpressionClassification.BLACK, ImpressionClassification.COLOR),
                Printed(MediaSizeId.ID_A3, 1, Plex.TWO_SIDED_L, ImpressionClassification.BLANK, ImpressionClassification.COLOR),
            } } };

            var copy = AccountingParser.ParseJob(data, "10.0.0.7");

            Assert.Equal(JobType.Print, copy.Type);
            Assert.Equal(CopyState.Printed, copy.State);
            Assert.Equal("driveruser", copy.JobOwner);
            Assert.Equal("report.docx", copy.Title);
            // One accounting per media size, in order of first appearance: A4, then A3.
            Assert.Equal(2, copy.Accountings.Count);
            var a4 = copy.Accountings[0];
            // 4 duplex sheets plus 3 one-sided sheets of A4 make 7.
            Assert.Equal(7, a4.Sheets);
            // 4 black backs of the duplex set plus 3 black fronts of the one-sided set make 7; the
            // colour back of a one-sided sheet counts for nothing.
            Assert.Equal(7, a4.BlackwhiteImpression);
            // Only the 4 colour fronts of the duplex set count as colour.
            Assert.Equal(4, a4.StandardColourImpression);
            var a3 = copy.Accountings[1];
            Assert.Equal(1, a3.Sheets);
            // A BLANK front adds no impression.
            Assert.Equal(0, a3.BlackwhiteImpression);
            Assert.Equal(1, a3.StandardColourImpression);
        }

        [Fact]
        public void AScanFromThePanelCountsEverySideAsColourAndTakesOnlyTheSignedInUser()
        {
            var data = Job(JobCategory.CATEGORY_SCAN, JobDataSource.SOURCE_LOCAL_COPY, "Scan to e-mail");
            // A driver user name is set but no signed-in user is, and the owner stays null.
            data.driverInfo = new DriverInfo { userName = "driveruser" };
            data.scanInfo = new ScanInfo { scannedSheetInfo = new ScannedSheetInfo { scannedSheetSets = new[]
            {
                new ScannedSheetSet { mediaSizeId = MediaSizeId.ID_A4, count = 3, plex = Plex.TWO_SIDED_L },
            } } };

            var copy = AccountingParser.ParseJob(data, "10.0.0.7");

            Assert.Equal(JobType.Scan, copy.Type);
            Assert.Null(copy.JobOwner);
            var accounting = Assert.Single(copy.Accountings);
            Assert.Equal(3, accounting.Sheets);
            // 3 duplex sheets have 6 sides, and every side counts as colour.
            Assert.Equal(6, accounting.StandardColourImpression);
        }

        [Fact]
        public void OnlyPrintJobsWithPrintInfoAndPanelScansAreAccounted()
        {
            // A scan from the network rather than the panel gives no copy, even with scan info.
            var networkScan = Job(JobCategory.CATEGORY_SCAN, JobDataSource.SOURCE_NETWORK, "Scan");
            networkScan.scanInfo = new ScanInfo();
            // A print job without printInfo gives no copy.
            var printWithoutInfo = Job(JobCategory.CATEGORY_PRINT, JobDataSource.SOURCE_NETWORK, "Word");

            Assert.Null(AccountingParser.ParseJob(networkScan, "10.0.0.7"));
            Assert.Null(AccountingParser.ParseJob(printWithoutInfo, "10.0.0.7"));
            // An unknown job category gives no copy.
            Assert.Null(AccountingParser.ParseJob(Job(JobCategory.CATEGORY_UNKNOWN, JobDataSource.SOURCE_LOCAL_COPY, null), "10.0.0.7"));
        }

        [Theory]
        [InlineData(JobDoneStatus.DONE_FAILED, CopyState.Error)]
        [InlineData(JobDoneStatus.DONE_CANCELED, CopyState.Canceled)]
        public void AFailedOrCancelledCopyWithoutSheetsKeepsItsStateAndNoAccounting(JobDoneStatus status, CopyState expected)
        {
            var data = Job(JobCategory.CATEGORY_PRINT, JobDataSource.SOURCE_LOCAL_COPY, null);
            data.jobInfo.jobDoneStatus = status;
            // An empty sheet-set array rather than a null one: the result is a copy with an empty
            // accounting list.
            data.printInfo = new PrintInfo { printedSheetInfo = new PrintedSheetInfo { printedSheetSets = new PrintedSheetSet[0] } };

            var copy = AccountingParser.ParseJob(data, "10.0.0.7");

            // A print job from the local copy source is typed as a copy.
            Assert.Equal(JobType.Copy, copy.Type);
            Assert.Equal(expected, copy.State);
            Assert.Empty(copy.Accountings);
        }

        /// <summary>
        /// The device's call to the agent, and what the agent posts to this server's api/Copy.
        /// </summary>
        private static string Post(string job, string ip)
        {
            // Written to the path RestDeviceLayerTests uses, with the site name set below and the
            // http binding on Port, so the agent posts to this port.
            File.WriteAllText(RestDeviceLayerTests.ApplicationHostConfig, $"<configuration><system.applicationHost><sites><site name=\"ZenmeBex\"><bindings><binding protocol=\"http\" bindingInformation=\"*:{Port}:\" /></bindings></site></sites></system.applicationHost></configuration>");
            // IISHelper looks for the site the application runs in, which only a web host names.
            typeof(HostingEnvironment).GetField("site_name", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ZenmeBex");
            // HostFactory only exposes the protected CreateServiceHost, so the host gets the same
            // setup MyServiceHostFactory gives the application.
            var host = new HostFactory().Create(typeof(StatisticAgent), new Uri(AgentUri));
            host.Open();
            using (var listener = new HttpListener())
            {
                // The listener is started and its first request awaited before the SOAP call, so a
                // post the agent sends right away is not lost.
                listener.Prefixes.Add($"http://localhost:{Port}/");
                listener.Start();
                var received = listener.GetContextAsync();

                // SOAP 1.2 with WS-Addressing (August 2004) as UTF-8 text over HTTP.
                var device = new ChannelFactory<IStatisticsAgentService>(
                    new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressingAugust2004, Encoding.UTF8), new HttpTransportBindingElement()),
                    new EndpointAddress(AgentUri)).CreateChannel();
                // The last argument is the device address, which ends up in the posted body; the
                // first test swaps it in that body to simulate an unknown device.
                var ack = device.EndJobNotification("dev-1", "job-1", 1, Payload(job), ip);
                // Host and config file are removed before the asserts, so a failed assert leaves
                // neither behind.
                host.Close();
                File.Delete(RestDeviceLayerTests.ApplicationHostConfig);

                Assert.Equal(Ack.OK, ack);
                // The post can arrive after the acknowledgement, so the test waits up to 20
                // seconds for it.
                Assert.True(received.Wait(20000), "nothing was posted");
                var context = received.Result;
                Assert.Equal("POST", context.Request.HttpMethod);
                Assert.Equal("/api/Copy", context.Request.Url.AbsolutePath);
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                // Closing the response ends the agent's request.
                context.Response.Close();
                return body;
            }
        }

        private class HostFactory : MyServiceHostFactory
        {
            public ServiceHost Create(Type serviceType, Uri address)
            {
                return CreateServiceHost(serviceType, new[] { address });
            }
        }

        /// <summary>
        /// Wraps the parsed root element as the container's single any-element, the form the
        /// statistics take in the SOAP call.
        /// </summary>
        private static XMLElementContainer Payload(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return new XMLElementContainer { Any = new[] { document.DocumentElement } };
        }

        /// <summary>
        /// Only jobInfo is filled in; each test adds the print, scan or driver parts its case
        /// needs.
        /// </summary>
        private static JobStatisticsData Job(JobCategory category, JobDataSource source, string application)
        {
            return new JobStatisticsData
            {
                jobInfo = new JobInfo
                {
                    jobCategory = category,
                    jobDataSource = source,
                    applicationName = application,
                    jobDoneTimestamp = new Timestamp { time = new DateTime(2026, 12, 13, 10, 15, 0) },
                },
            };
        }

        private static PrintedSheetSet Printed(MediaSizeId size, uint count, Plex plex, ImpressionClassification front, ImpressionClassification back)
        {
            return new PrintedSheetSet { mediaSizeId = size, count = count, plex = plex, frontImpressionClassification = front, backImpressionClassification = back };
        }
    }
}
