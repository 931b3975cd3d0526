/*
 * Tests the Konica Minolta service in three ways. Translations are fetched from a WebAppSink
 * through PrintService.T and cached per language. Panel requests are sent as text lines to the
 * running service fixture, and the calls the service then makes to the web application are read
 * back. Counter notifications are turned into copy accountings by calling the converter directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.KonicaMinolta;
using ZenmeBex.KonicaMinolta.Base;
using ZenmeBex.Service;
using ZenmeBex.Tests.Lpd;
using ZenmeBex.Tests.Service;

namespace ZenmeBex.Tests.KonicaMinolta
{
    /// <summary>
    /// The panel apps' texts come from the web application in the panel's language.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class PanelTranslationTests
    {
        [Fact]
        public void PanelTextsAreTranslatedIntoThePanelsLanguageLoadedOnce()
        {
            // The sink sends a Czech dictionary only for language=cs and an empty one for any
            // other language.
            using (var webApp = new WebAppSink(call => call.Query["language"] == "cs" ? "{\"Info\":\"Informace\",\"Title\":\"\"}" : "{}"))
            {
                var provider = new ZenmeBexProvider(WebAppSink.Url);
                var print = new PrintService(provider, new Localization(provider), new KmConfiguration { Port = 14267 });

                // Info is translated; Title has an empty translation and Received has none, and
                // both come back as the key itself.
                Assert.Equal("Informace", print.T(PanelLanguage.Czech, "Info"));
                Assert.Equal("Title", print.T(PanelLanguage.Czech, "Title"));
                Assert.Equal("Received", print.T(PanelLanguage.Czech, "Received"));
                // Three Czech lookups have made exactly one call to the web application, the one
                // taken here.
                Assert.Equal("cs", webApp.Next("Localization/Index").Query["language"]);

                Assert.Equal("Info", print.T(PanelLanguage.English, "Info"));
                Assert.Equal("en", webApp.Next("Localization/Index").Query["language"]);
                // No third call comes, so the repeated Czech lookups were served from the loaded
                // dictionary.
                Assert.Throws<TimeoutException>(() => webApp.Next("Localization/Index", 1));
            }
        }
    }

    /// <summary>
    /// A Konica Minolta panel's requests, raised through the SDK stand-in's port on the running
    /// service: the sign-in, the print app's job list and print, the scan app's notice of a scan.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class PanelAppTests : IClassFixture<ZenmeBexServiceFixture>
    {
        private readonly ZenmeBexServiceFixture _fixture;

        public PanelAppTests(ZenmeBexServiceFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Sends one line, a method name followed by JSON, and reads one JSON line back. Single
        /// quotes are turned into double quotes so the JSON can be written inside C# strings.
        /// </summary>
        private static JObject Raise(string request)
        {
            using (var device = new TcpClient("127.0.0.1", ZenmeBexServiceFixture.KonicaMinoltaPort))
            {
                new StreamWriter(device.GetStream()) { AutoFlush = true }.WriteLine(request.Replace('\'', '"'));
                return JObject.Parse(new StreamReader(device.GetStream()).ReadLine());
            }
        }

        [Fact]
        public void APanelsSignInJobListPrintAndScanReachTheWebApplication()
        {
            var login = Raise("AuthServer.UserAuthenticate {'MacAddress':'m1','Request':{'AuthenticationScreen':{'ScreenID':'LOGIN'," +
                              "'InputControlValues':[{'ControlID':'Login','Value':'alice'},{'ControlID':'Password','Value':'pw'}]}}}");
            Assert.Equal("7", (string)login["Response"]["User"]["UserID"]);
            // The predicate picks the authentication call that carries the password, skipping any
            // other call to the same address.
            var credentials = JObject.Parse(_fixture.WebApp.Next("api/Authentication", call => call.Body.Contains("pw")).Body);
            Assert.Equal("alice", (string)credentials["Login"]);
            Assert.Equal("127.0.0.1", (string)credentials["Ip"]);

            // The session has to begin before the directory and job list requests that name it.
            Raise("PullPrintServer.SessionBegin {'MacAddress':'m1','Request':{'SessionID':'s1'}}");
            Assert.Equal("Q0", (string)Raise("PullPrintServer.DirectoryScreenItemsRequest {'MacAddress':'m1','Request':{'SessionID':'s1'}}")["Response"]["DirectoryControls"][0]["ID"]);
            var jobs = Raise("PullPrintServer.PrintObjectScreenItemsRequest {'Request':{'SessionID':'s1','ScreenID':'Q0','UserID':'7','Length':10}}");
            Assert.Equal("report.pdf", (string)jobs["Response"]["PrintObjects"][0]["Name"]);
            // Listing the jobs asks the web application for jobs with connector=Waiting.
            Assert.Equal("Waiting", _fixture.WebApp.Next("api/Job").Query["connector"]);
            Raise("PullPrintServer.JobStart {'Request':{'SessionID':'s1','UserID':'7','SelectedPrintObjects':[{'ID':'11'}]}}");
            var print = JObject.Parse(_fixture.WebApp.Next("api/Print").Body);
            // The print request carries the user id 7 from the sign-in and the selected print
            // object 11.
            Assert.Equal(new[] { 7L, 11L }, new[] { (long)print["User"], (long)print["Jobs"][0] });

            Raise("ScanServer.SessionBegin {'Request':{'SessionID':'s2'}}");
            Raise("ScanServer.JobStatusNotify {'Report':{'SessionID':'s2','JobID':'5'}}");
            var scan = JObject.Parse(_fixture.WebApp.Next("api/Parameter").Body);
            // The scan's session id is formed as "<SessionID>-<JobID>", here s2 and 5.
            Assert.Equal("s2-5", (string)scan["sessionId"]);
            Assert.Equal("127.0.0.1", (string)scan["parameters"]["DeviceIP"]);
        }
    }

    /// <summary>
    /// The accounting of what a device counted for a finished job (the authentication server's
    /// counter notification).
    /// </summary>
    public class CounterAccountingTests
    {
        /// <summary>
        /// The converter is looked up by name in PrintService's assembly and called through
        /// reflection as a static method, so the target passed is null.
        /// </summary>
        private static Copy Account(CounterNotifyRequest request)
        {
            var converter = typeof(PrintService).Assembly.GetType("ZenmeBex.KonicaMinolta.CopyConverter");
            return (Copy)converter.GetMethod("FromCounterNotify").Invoke(null, new object[] { request });
        }

        [Fact]
        public void ACopyJobIsAccountedPerPaperSizeWithLargeSheetsAndDuplexTakenOut()
        {
            var request = new CounterNotifyRequest { UserID = "7" };
            request.Job.Type = NotifyJobType.Copy;
            request.Job.JobID = "J-1";
            var counter = request.Counter;
            counter.Originals = 10;
            counter.Prints = 10;
            counter.CopyTotal = 12;
            counter.CopyBlack = 8;
            counter.CopyFullColor = 4;
            counter.CopyTotalLarge = 2;
            counter.CopyBlackLarge = 2;
            counter.DuplexTotal = 2;

            var copy = Account(request);

            Assert.Equal(JobType.Copy, copy.Type);
            Assert.Equal(7, copy.Owner);
            Assert.Equal("J-1", copy.Name);
            // A copy job with large sheets gets two accountings, A4 first and A3 second.
            Assert.Equal(2, copy.Accountings.Count);
            var standard = copy.Accountings[0];
            Assert.Equal(PaperFormat.A4, standard.Format);
            // Expected A4: 4 black and 4 full-colour impressions on 6 sheets, with no reduced
            // colour.
            Assert.Equal(new[] { 4, 0, 4, 6 }, new[] { standard.BlackwhiteImpression, standard.ReducedColourImpression, standard.StandardColourImpression, standard.Sheets });
            var large = copy.Accountings[1];
            Assert.Equal(PaperFormat.A3, large.Format);
            // Expected A3: the 2 large black impressions on 2 sheets.
            Assert.Equal(new[] { 2, 0, 0, 2 }, new[] { large.BlackwhiteImpression, large.ReducedColourImpression, large.StandardColourImpression, large.Sheets });
        }

        [Fact]
        public void AScanCountsEachLargePageAsTwoStandardOnesAndOtherJobsAreNotAccounted()
        {
            var scan = new CounterNotifyRequest { UserID = "7" };
            scan.Job.Type = NotifyJobType.ScanFax;
            scan.Counter.ScanFaxScans = 10;
            scan.Counter.ScanFaxScansLarge = 3;

            var copy = Account(scan);

            Assert.Equal(JobType.Scan, copy.Type);
            // Each large scan counts as two standard ones: 10 scans with 3 large leave 10 - 2 × 3
            // = 4 A4 sheets. A3 is listed before A4.
            Assert.Equal(new[] { Tuple.Create(PaperFormat.A3, 3), Tuple.Create(PaperFormat.A4, 4) },
                copy.Accountings.Select(e => Tuple.Create(e.Format, e.Sheets)));

            var other = new CounterNotifyRequest { UserID = "7" };
            other.Job.Type = NotifyJobType.Other;
            other.Counter.Total = 5;
            // A job of type Other is not accounted, even with a total of 5.
            Assert.Empty(Account(other).Accountings);
        }
    }
}
