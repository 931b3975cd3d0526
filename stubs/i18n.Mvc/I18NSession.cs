// Stand-in for the i18n library: translates texts for a request or for named languages.
using System.Linq;
using System.Web;
using i18n.MVC3;

namespace i18n
{
    /// <summary>
    /// Translates through DefaultSettings.LocalizingService; with no service, or no translation, a
    /// text is returned as written.
    /// </summary>
    public class I18NSession
    {
        /// <summary>
        /// The text in the request's language: the one chosen in the session, else the browser's
        /// (Accept-Language), else the default language. A null context (no request) takes the
        /// default language.
        /// </summary>
        public string GetText(HttpContextBase context, string text)
        {
            var service = DefaultSettings.LocalizingService;
            return service == null ? text : service.GetText(text, RequestLanguages.Of(context).ToList());
        }

        /// <summary>
        /// The text in the first available of the languages, else in the default language.
        /// </summary>
        public string GetText(string[] languages, string text)
        {
            var service = DefaultSettings.LocalizingService;
            return service == null ? text : service.GetText(text, languages);
        }

        /// <summary>
        /// The language chosen in the session; else the first available of the browser's
        /// languages, else the default language when translations for it exist; else null.
        /// </summary>
        public string GetLanguageFromSessionOrService(HttpContextBase context)
        {
            var chosen = RequestLanguages.Chosen(context);
            if (!string.IsNullOrEmpty(chosen))
            {
                return chosen;
            }

            return DefaultSettings.LocalizingService?.GetBestAvailableLanguageFrom(RequestLanguages.Of(context).ToList());
        }
    }
}
