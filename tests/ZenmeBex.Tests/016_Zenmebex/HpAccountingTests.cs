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
using Newtonsoft.Json.Linq;
using OXPd.Common;
using OXPd.Domain.Job;
using OXPd.Domain.Media;
using OXPd.Domain.Security;
using OXPd.Domain.Statistics;
using OXPd.Service.StatisticsAgent;
using Xunit;
using ZenmeBex.Contracts.Enums;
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
    /// binding in the applicationHost.config that ZENMEBEX_APPLICATIONHOST_CONFIG names).
    /// </summary>
    public class HpAccountingTests
    {
        private const int Port = 18601;

        private const string AgentUri = "http://127.0.0.1:18602/hpStatistic";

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
        public async Task ACopyJobsStatisticsFromTheDeviceArePostedToTheCopyApiOfThisServer()
        {
            var config = Path.Combine(Path.GetTempPath(), "hp-accounting-applicationHost.config");
            File.WriteAllText(config, $"<configuration><system.applicationHost><sites><site name=\"ZenmeBex\"><bindings><binding protocol=\"http\" bindingInformation=\"*:{Port}:\" /></bindings></site></sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable("ZENMEBEX_APPLICATIONHOST_CONFIG", config);
            // IISHelper looks for the site the application runs in, which only a web host names.
            typeof(HostingEnvironment).GetField("site_name", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ZenmeBex");
            var host = new HostFactory().Create(typeof(StatisticAgent), new Uri(AgentUri));
            host.Open();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://localhost:{Port}/");
                listener.Start();
                var received = listener.GetContextAsync();

                var device = new ChannelFactory<IStatisticsAgentService>(
                    new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressingAugust2004, Encoding.UTF8), new HttpTransportBindingElement()),
                    new EndpointAddress(AgentUri)).CreateChannel();
                var ack = device.EndJobNotification("dev-1", "job-1", 1, Payload(CopyJob), "10.0.0.7");
                host.Close();

                Assert.Equal(Ack.OK, ack);
                Assert.True(await Task.WhenAny(received, Task.Delay(20000)) == received, "nothing was posted");
                var context = received.Result;
                Assert.Equal("POST", context.Request.HttpMethod);
                Assert.Equal("/api/Copy", context.Request.Url.AbsolutePath);
                var copy = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.Close();
                Assert.Equal((int)JobType.Copy, (int)copy["Type"]);
                Assert.Equal("jnovak", (string)copy["JobOwner"]);
                Assert.Equal("10.0.0.7", (string)copy["Device"]["Ip"]);
                var accounting = Assert.Single((JArray)copy["Accountings"]);
                Assert.Equal(2, (int)accounting["Sheets"]);
                Assert.Equal(2, (int)accounting["StandardColourImpression"]);
                Assert.Equal(2, (int)accounting["BlackwhiteImpression"]);
            }
        }

        [Fact]
        public void StatisticsThatCannotBeReadAreSavedForLaterAndStillAcknowledged()
        {
            var folder = Path.Combine(Path.GetTempPath(), "zenmebex", "jba");
            Directory.CreateDirectory(folder); // as the application's start does
            var payload = Payload(CopyJob.Replace("<printedSheetInfo><printedSheetSets>", "<printedSheetInfo><x>").Replace("</printedSheetSets></printedSheetInfo>", "</x></printedSheetInfo>"));

            var ack = new StatisticAgent().EndJobNotification("dev-1", "job-2", 2, payload, "hp-accounting-test");

            Assert.Equal(Ack.OK, ack);
            var saved = Directory.GetFiles(folder, "*-hp-accounting-test.hp");
            try
            {
                Assert.Contains("jnovak", File.ReadAllText(Assert.Single(saved)));
            }
            finally
            {
                Array.ForEach(saved, File.Delete);
            }
        }

        [Fact]
        public void APrintJobCountsSheetsPerFormatAndTheBackSideOnlyWhenDuplex()
        {
            var data = Job(JobCategory.CATEGORY_PRINT, JobDataSource.SOURCE_NETWORK, "Word");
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
            Assert.Equal(2, copy.Accountings.Count);
            var a4 = copy.Accountings[0];
            Assert.Equal(7, a4.Sheets);
            Assert.Equal(7, a4.BlackwhiteImpression);
            Assert.Equal(4, a4.StandardColourImpression);
            var a3 = copy.Accountings[1];
            Assert.Equal(1, a3.Sheets);
            Assert.Equal(0, a3.BlackwhiteImpression);
            Assert.Equal(1, a3.StandardColourImpression);
        }

        [Fact]
        public void AScanFromThePanelCountsEverySideAsColourAndTakesOnlyTheSignedInUser()
        {
            var data = Job(JobCategory.CATEGORY_SCAN, JobDataSource.SOURCE_LOCAL_COPY, "Scan to e-mail");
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
            Assert.Equal(6, accounting.StandardColourImpression);
        }

        [Fact]
        public void OnlyPrintJobsWithPrintInfoAndPanelScansAreAccounted()
        {
            var networkScan = Job(JobCategory.CATEGORY_SCAN, JobDataSource.SOURCE_NETWORK, "Scan");
            networkScan.scanInfo = new ScanInfo();
            var printWithoutInfo = Job(JobCategory.CATEGORY_PRINT, JobDataSource.SOURCE_NETWORK, "Word");

            Assert.Null(AccountingParser.ParseJob(networkScan, "10.0.0.7"));
            Assert.Null(AccountingParser.ParseJob(printWithoutInfo, "10.0.0.7"));
            Assert.Null(AccountingParser.ParseJob(Job(JobCategory.CATEGORY_UNKNOWN, JobDataSource.SOURCE_LOCAL_COPY, null), "10.0.0.7"));
        }

        [Theory]
        [InlineData(JobDoneStatus.DONE_FAILED, CopyState.Error)]
        [InlineData(JobDoneStatus.DONE_CANCELED, CopyState.Canceled)]
        public void AFailedOrCancelledCopyWithoutSheetsKeepsItsStateAndNoAccounting(JobDoneStatus status, CopyState expected)
        {
            var data = Job(JobCategory.CATEGORY_PRINT, JobDataSource.SOURCE_LOCAL_COPY, null);
            data.jobInfo.jobDoneStatus = status;
            data.printInfo = new PrintInfo { printedSheetInfo = new PrintedSheetInfo { printedSheetSets = new PrintedSheetSet[0] } };

            var copy = AccountingParser.ParseJob(data, "10.0.0.7");

            Assert.Equal(JobType.Copy, copy.Type);
            Assert.Equal(expected, copy.State);
            Assert.Empty(copy.Accountings);
        }

        private class HostFactory : MyServiceHostFactory
        {
            public ServiceHost Create(Type serviceType, Uri address)
            {
                return CreateServiceHost(serviceType, new[] { address });
            }
        }

        private static XMLElementContainer Payload(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return new XMLElementContainer { Any = new[] { document.DocumentElement } };
        }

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
