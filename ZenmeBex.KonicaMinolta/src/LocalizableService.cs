/*
 * Gives derived services translated panel text through a shared Localization, where an unknown key
 * comes back unchanged, and the requesting device's IP address.
 */
namespace ZenmeBex.KonicaMinolta
{
    using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;

    public abstract class LocalizableService
    {
        private Localization Localization { get; set; }

        protected LocalizableService(Localization localization)
        {
            Localization = localization;
        }

        public string T(PanelLanguage language, string key)
        {
            return Localization.Load(language)[key];
        }

        protected string Ip(DevRequestEventArgs e)
        {
            return e.IPAddress;
        }
    }
}
