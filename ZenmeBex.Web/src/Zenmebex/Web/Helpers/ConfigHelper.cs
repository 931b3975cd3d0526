/*
 * Static helpers that persist settings to disk: a custom logo saved as PNG at a given size through
 * ImageHelper, skin colours written as a Less variables file, and the Config object serialized to
 * JSON at its own Path.
 */
namespace ZenmeBex.Web.Helpers
{
    using System.IO;
    using System.Drawing.Imaging;

    using Newtonsoft.Json;

    using ZenmeBex.Contracts.Configuration;

    public class ConfigHelper
    {
        internal static void SaveCustomLogo(Stream inStream, string dst, int width, int height)
        {
            ImageHelper.Save(inStream, dst, ImageFormat.Png, width, height);
        }

        internal static void ConvertLess(string file, SkinConfig config)
        {
            var content = string.Format("@theme_dark: {0};\r\n@theme_light: {1};\r\n@theme_text: {2};\r\n@theme_menu: {3};",
                        config.DarkColor,
                        config.LightColor,
                        config.TextColor,
                        config.MenuColor);
            File.WriteAllText(file, content);
        }

        internal static void SaveConfiguration(Config conf)
        {
            var json = JsonConvert.SerializeObject(conf);
            File.WriteAllText(conf.Path, json);
        }
    }
}
