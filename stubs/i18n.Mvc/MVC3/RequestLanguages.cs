// Stand-in for the i18n library: the languages an HTTP request asks for.
using System.Collections.Generic;
using System.Web;

namespace i18n.MVC3
{
    internal static class RequestLanguages
    {
        /// <summary>
        /// The session's key of the language the user chose (LanguageFilter sets it).
        /// </summary>
        public const string SessionKey = "po:language";

        /// <summary>
        /// The language chosen in the session, or null (no context, no session).
        /// </summary>
        public static string Chosen(HttpContextBase context)
        {
            return context?.Session?[SessionKey] as string;
        }

        /// <summary>
        /// The chosen language first, then the browser's (Accept-Language, in its order).
        /// </summary>
        public static IEnumerable<string> Of(HttpContextBase context)
        {
            var chosen = Chosen(context);
            if (!string.IsNullOrEmpty(chosen))
            {
                yield return chosen;
            }

            var browser = context?.Request?.UserLanguages;
            if (browser != null)
            {
                foreach (var language in browser)
                {
                    yield return language;
                }
            }
        }

        public static void Choose(HttpContextBase context, string language)
        {
            if (context?.Session != null)
            {
                context.Session[SessionKey] = language;
            }
        }
    }
}
