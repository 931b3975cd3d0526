using System;
using System.Configuration;

namespace ZenmeBex.Lpd.Util
{
    /// <summary>
    /// Reads the service's settings from the appSettings of its configuration file
    /// (ZenmeBex.HotFolder.exe.config, ZenmeBex.PrintingNode.exe.config). The file is read
    /// itself, once: under Mono, System.Web puts its own settings in the place of
    /// ConfigurationManager.AppSettings once it is used in the process.
    /// </summary>
    public class ConfigUtil
    {
        private static readonly Lazy<KeyValueConfigurationCollection> Settings =
            new Lazy<KeyValueConfigurationCollection>(() => Open().AppSettings.Settings);

        public string GetString(string key)
        {
            return Settings.Value[key]?.Value;
        }

        public int GetInteger(string key)
        {
            return int.Parse(GetString(key));
        }

        /// <summary>
        /// The default when the setting is missing or is no number.
        /// </summary>
        public int GetInteger(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The default when the setting is missing or is neither true nor false.
        /// </summary>
        public bool GetBoolean(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Writes the setting into the configuration file, for the next start; the settings read
        /// in this run stay as they were.
        /// </summary>
        public static void Update(string key, string value)
        {
            var configuration = Open();
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, value);
            configuration.Save(ConfigurationSaveMode.Modified);
        }

        private static System.Configuration.Configuration Open()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
