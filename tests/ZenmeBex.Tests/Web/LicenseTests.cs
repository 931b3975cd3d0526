using System;
using System.IO;
using Rhino.Licensing;
using Xunit;
using ZenmeBex.Web.License;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The license loader (LicenseInfo.Load) of App_Data/License.
    /// </summary>
    public class LicenseTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "zenmebex-license-" + Guid.NewGuid().ToString("N"));

        public LicenseTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void WithoutALicenseFileAReloadLeavesTheServerNotActivated()
        {
            // As after the deactivation removed the licence file; other files are no licence.
            File.WriteAllText(Path.Combine(_folder, "README.txt"), "not a licence");
            var license = new LicenseInfo { Number = "ODS1-1234-5678-9012", Filename = "ODS1-1234-5678-9012.lic", Full = 5, Print = 2 };

            license.Reload(_folder);

            Assert.False(license.IsActivated());
            Assert.Null(license.Filename);
            Assert.Equal(0, license.Mfps);
            Assert.False(license.AllowPrint);
        }

        [Fact]
        public void AnUnsignedLicenseFileIsRefused()
        {
            // A licence of the file format the loader expects, but not signed by the key it checks.
            File.WriteAllText(Path.Combine(_folder, "ODS1-1234-5678-9012.lic"),
                "<license id=\"7d7d0b3e-5bdc-4d2b-9b8a-8a7c2f0b6b11\" expiration=\"2099-01-01T00:00:00\" type=\"Standard\">" +
                "<name>Test organisation</name><OCR>ODS1-1234-5678-9012</OCR><Full>10</Full><SLA>20990101</SLA></license>");
            var license = new LicenseInfo();

            Assert.Throws<LicenseNotFoundException>(() => license.Load(_folder));
            Assert.False(license.IsActivated());
            Assert.Equal(0, license.Full);
        }
    }
}
