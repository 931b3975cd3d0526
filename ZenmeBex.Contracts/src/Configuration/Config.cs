using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the server, kept as JSON in App_Data/config.json.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// File the settings are saved to.
        /// </summary>
        public string Path { get; set; }

        public FtpConfig Ftp { get; set; }

        public MailConfig Mail { get; set; }

        /// <summary>
        /// The single directory of older files; loading moves it into Ads.
        /// </summary>
        public AdConfig Ad { get; set; }

        public List<AdConfig> Ads { get; set; }

        public SkinConfig Skin { get; set; }

        public PrintConfig Print { get; set; }

        public ClusterConfig Cluster { get; set; }

        public ScanConfig Scan { get; set; }

        public AuthenticationConfig Authentication { get; set; }

        public ExperimentalConfig Experimental { get; set; }

        public AutoSyncConfig AutoSync { get; set; }

        public Config()
        {
            Ftp = new FtpConfig();
            Mail = new MailConfig();
            Ads = new List<AdConfig>();
            Skin = new SkinConfig();
            Print = new PrintConfig();
            Cluster = new ClusterConfig();
            Scan = new ScanConfig();
            Authentication = new AuthenticationConfig();
            Experimental = new ExperimentalConfig();
            AutoSync = new AutoSyncConfig();
        }

        public bool IsAdConfigured()
        {
            return Ads != null && Ads.Any(e => e.IsConfigured());
        }

        /// <summary>
        /// Default settings, written to path so that the next start reads them from there.
        /// </summary>
        public static Config CreateDefault(string path)
        {
            var config = new Config { Path = path };
            File.WriteAllText(path, JsonConvert.SerializeObject(config));
            return config;
        }
    }
}
