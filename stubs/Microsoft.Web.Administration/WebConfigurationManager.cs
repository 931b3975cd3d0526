// Stand-in for Microsoft.Web.Administration: reads IIS configuration sections from a settings file.
using System;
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
    /// "Microsoft.Web.Administration.ApplicationHostConfig" of the application's configuration
    /// file; a relative path is taken from the application's folder (its AppDomain's base
    /// directory). A &lt;site&gt; without a name is this application's site (its name is
    /// HostingEnvironment.SiteName). With no file, or no such section in it, the
    /// section is empty (a site list with no sites).
    /// </summary>
    public static class WebConfigurationManager
    {
        private const string FileSetting = "Microsoft.Web.Administration.ApplicationHostConfig";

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
            var element = file != null && File.Exists(file) ? Find(XDocument.Load(file).Root, sectionPath) : null;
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
            // Read from the application's configuration file itself (Web.config when hosted): under
            // Mono, ConfigurationManager.AppSettings of a process that is not hosted is empty once
            // System.Web has started.
            var config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            var file = File.Exists(config)
                ? XDocument.Load(config).Root.Elements("appSettings").Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == FileSetting)?.Attribute("value")?.Value
                : null;
            return string.IsNullOrEmpty(file) ? null : Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
        }

        private static string CurrentSiteName()
        {
            return HostingEnvironment.IsHosted ? HostingEnvironment.SiteName : "Default Web Site";
        }
    }
}
