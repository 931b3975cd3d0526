// Stand-in for Microsoft.Web.Administration: reads IIS configuration sections from a settings file.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// IIS keeps its sites in applicationHost.config; here the host is nginx with
    /// fastcgi-mono-server, and the same sections are read from a settings file of that form:
    /// <code>
    /// &lt;configuration&gt;&lt;system.applicationHost&gt;&lt;sites&gt;
    ///   &lt;site&gt;&lt;bindings&gt;&lt;binding protocol="http" bindingInformation="127.0.0.1:8080:" /&gt;&lt;/bindings&gt;&lt;/site&gt;
    /// &lt;/sites&gt;&lt;/system.applicationHost&gt;&lt;/configuration&gt;
    /// </code>
    /// (the outer &lt;configuration&gt; may be left out). The file is the appSetting
    /// "Microsoft.Web.Administration.ApplicationHostConfig", else the environment variable
    /// ZENMEBEX_APPLICATIONHOST_CONFIG, else App_Data/applicationHost.config; a relative path is
    /// taken from the application's folder. A &lt;site&gt; without a name is this application's
    /// site (its name is HostingEnvironment.SiteName). With no file, or no such section in it, the
    /// section is empty (a site list with no sites).
    /// </summary>
    public static class WebConfigurationManager
    {
        public const string FileSetting = "Microsoft.Web.Administration.ApplicationHostConfig";
        public const string FileVariable = "ZENMEBEX_APPLICATIONHOST_CONFIG";
        private const string DefaultFile = "App_Data/applicationHost.config";

        /// <summary>
        /// The section (path like "system.applicationHost/sites"); siteName and virtualPath pick
        /// no location here: the file holds the server's sections only.
        /// </summary>
        public static ConfigurationSection GetSection(string siteName, string virtualPath, string sectionPath)
        {
            if (string.IsNullOrEmpty(sectionPath))
            {
                throw new ArgumentNullException(nameof(sectionPath));
            }

            var file = SettingsFile();
            var element = File.Exists(file) ? Find(XDocument.Load(file).Root, sectionPath) : null;
            return new ConfigurationSection(element ?? new XElement(sectionPath.Split('/').Last()), CurrentSiteName());
        }

        private static XElement Find(XElement root, string sectionPath)
        {
            var element = root.Name.LocalName == "configuration" ? root : new XElement("configuration", root);
            foreach (var name in sectionPath.Split('/'))
            {
                element = element?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            }

            return element;
        }

        private static string SettingsFile()
        {
            var file = ConfigurationManager.AppSettings[FileSetting];
            if (string.IsNullOrEmpty(file))
            {
                file = Environment.GetEnvironmentVariable(FileVariable);
            }

            if (string.IsNullOrEmpty(file))
            {
                file = DefaultFile;
            }

            var root = HostingEnvironment.IsHosted ? HostingEnvironment.ApplicationPhysicalPath : AppDomain.CurrentDomain.BaseDirectory;
            return Path.GetFullPath(Path.Combine(root, file));
        }

        private static string CurrentSiteName()
        {
            return HostingEnvironment.IsHosted ? HostingEnvironment.SiteName : "Default Web Site";
        }
    }
}
