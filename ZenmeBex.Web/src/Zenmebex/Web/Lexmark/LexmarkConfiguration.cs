/*
 * Holds four terminal settings (server URL, authentication method, layout and landing page), built
 * either from a Device or from the global settings of a ConfigurationResponse. Both sources yield
 * the same shape, so instances from either can be compared field by field. ToDictionary writes the
 * values under the same keys the second constructor reads, so they round-trip.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ZenmeBex.Web.Lexmark
{
    public class LexmarkConfiguration
    {
        public string Url { get; set; }
        public int Authentication { get; set; }
        public int Layout { get; set; }
        public int Landing { get; set; }

        public LexmarkConfiguration(Device _device)
        {
            // The URL comes from the IIS SSL binding matched to the device's IP. The enum values
            // are stored as their integer codes.
            Url = IISHelper.GetSslBinding(_device.Ip).ToUrl(true);
            Authentication = (int)_device.AuthenticationMethod;
            Layout = (int)_device.TerminalLayout;
            Landing = (int)_device.LandingPage();
        }

        public LexmarkConfiguration(ConfigurationResponse conf)
        {
            var Settings = conf.Global.Settings;
            Url = Settings.FirstOrDefault(e => e.Key == "zenmebex.url").Value.Value;
            // int.Parse throws if a stored setting is not a plain integer.
            Authentication = int.Parse(Settings.FirstOrDefault(e => e.Key == "authentication.method").Value.Value);
            Layout = int.Parse(Settings.FirstOrDefault(e => e.Key == "terminal.layout").Value.Value);
            Landing = int.Parse(Settings.FirstOrDefault(e => e.Key == "terminal.landing").Value.Value);
        }

        public override bool Equals(object obj)
        {
            var val = obj as LexmarkConfiguration;
            return val != null
                && val.Url == Url
                && val.Authentication == Authentication
                && val.Layout == Layout
                && val.Landing == Landing;
        }

        /// <summary>
        /// Both null gives true. A null r1 with a non-null r2 gives false. A null r2 is rejected by
        /// Equals.
        /// </summary>
        public static bool operator ==(LexmarkConfiguration r1, LexmarkConfiguration r2)
        {
            return (object)r1 == null && (object)r2 == null
                || (object)r1 != null && r1.Equals(r2);
        }

        public static bool operator !=(LexmarkConfiguration r1, LexmarkConfiguration r2)
        {
            return !(r1 == r2);
        }

        public override int GetHashCode()
        {
            // Hashes only Url. Objects that are equal share a Url, so they still hash alike.
            return -1915121810 + Url.GetHashCode();
        }

        internal Dictionary<string, string> ToDictionary()
        {
            return new Dictionary<string, string>()
            {
                ["zenmebex.url"] = Url,
                ["authentication.method"] = Authentication.ToString(),
                ["terminal.layout"] = Layout.ToString(),
                ["terminal.landing"] = Landing.ToString(),
            };
        }
    }
}
