using System.IO;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// Process-wide state that Application_Start fills: the application folder, the loaded
    /// configuration and the license.
    /// </summary>
    public static class StaticHolder
    {
        public static string HomeDirectory { get; set; }

        public static Config Configuration { get; set; }

        public static LicenseInfo License { get; set; }

        /// <summary>
        /// App_Data/Spooler of the application folder, which Application_Start creates.
        /// </summary>
        public static string SpoolerDirectory
        {
            get { return Path.Combine(HomeDirectory, "App_Data", "Spooler"); }
        }
    }
}
