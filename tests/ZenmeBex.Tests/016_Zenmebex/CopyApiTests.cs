using System;
using System.Linq;
using System.Xml;
using OXPd.Common;
using OXPd.Helpers;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Api;
using ZenmeBex.Web.hp;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The accounting a device reports (here an HP copy job's statistics) saved through /api/Copy.
    /// </summary>
    [Collection("Database")]
    public class CopyApiTests
    {
        private const string CopyJob = @"<JobStatisticsData>
  <jobInfo><jobCategory>CATEGORY_PRINT</jobCategory><jobDataSource>SOURCE_LOCAL_COPY</jobDataSource>
    <applicationName>Copy</applicationName><jobDoneTimestamp><time>2026-12-13T10:15:00</time></jobDoneTimestamp>
    <jobDoneStatus>DONE_SUCCESS</jobDoneStatus></jobInfo>
  <printInfo><printedSheetInfo><printedSheetSets>
    <PrintedSheetSet><mediaSizeId>ID_A4</mediaSizeId><count>2</count><plex>TWO_SIDED_L</plex>
      <frontImpressionClassification>COLOR</frontImpressionClassification><backImpressionClassification>BLACK</backImpressionClassification></PrintedSheetSet>
  </printedSheetSets></printedSheetInfo></printInfo>
  <extendedUserInfo><authenticatedUserInfo><userName>USER</userName></authenticatedUserInfo></extendedUserInfo>
</JobStatisticsData>";

        [Fact]
        public void AnHpCopyIsSavedForTheSignedInUserOrElseForTheAdministrator()
        {
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var ip = "10.9." + (tag[0] % 200) + "." + (tag[1] % 200);
            using (var db = new ZenmeBexDbContext())
            {
                new DeviceRepository(db).Update(new Device { Name = "HP " + tag, Ip = ip, Vendor = Vendors.HewlettPackard, License = MfpLicense.NoLicense });
                var user = new User { Name = "Jan", Surname = "Novak", Department = db.Departments.Find(1L), UpdatedAt = DateTime.Now };
                user.Credentials.Add(new Credential(CredentialType.Login, "jn-" + tag));
                new UserRepository(db).Update(user);

                Assert.True(Controller(db).Post(Parse("jn-" + tag, ip)));
                Assert.True(Controller(db).Post(Parse("nobody-" + tag, ip)));
                Assert.False(Controller(db).Post(Parse("jn-" + tag, "10.255.255.254")));
            }

            using (var db = new ZenmeBexDbContext())
            {
                var copies = new CopyRepository(db).All(e => e.User, e => e.Device, e => e.Job).Where(e => e.Device.Ip == ip).OrderBy(e => e.Id).ToList();
                Assert.Equal(2, copies.Count);
                Assert.Equal("jn-" + tag, copies[0].User.Credentials.First(e => e.Type == CredentialType.Login).Value);
                Assert.Equal(JobType.Copy, copies[0].Type);
                Assert.Equal(CopyState.Printed, copies[0].State);
                Assert.Equal(JobState.ProcessedCopied, copies[0].Job.State);
                var first = copies[0].Id;
                var accounting = db.Set<Accounting>().Single(e => e.Copy.Id == first);
                Assert.Equal(new[] { 2, 2, 2 }, new[] { accounting.Sheets, accounting.BlackwhiteImpression, accounting.StandardColourImpression });
                Assert.Equal(1, copies[1].User.Id);
                Assert.StartsWith("nobody-" + tag + ": ", copies[1].Job.Title);
            }
        }

        private static CopyController Controller(ZenmeBexDbContext db)
        {
            return new CopyController(new CopyRepository(db), new UserRepository(db), new DeviceRepository(db), new ProjectRepository(db));
        }

        private static Copy Parse(string user, string ip)
        {
            var document = new XmlDocument();
            document.LoadXml(CopyJob.Replace("USER", user));
            var payload = new XMLElementContainer { Any = new[] { document.DocumentElement } };
            return AccountingParser.ParseJob(payload.ToOXPdJobStatisticsData(), ip);
        }
    }
}
