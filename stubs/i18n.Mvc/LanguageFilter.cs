// Stand-in for the i18n library: the global action filter that takes the language a request names.
using System;
using System.Web.Mvc;
using i18n.MVC3;

namespace i18n
{
    /// <summary>
    /// Before each action: a request that names a language in its query string — "language" (the
    /// devices' panels, "?language=cs") or "code" (the admin's language links, "?code=cs") — makes
    /// it the session's language, provided translations for it are available (or it is the default
    /// language). Any other value (an OAuth "code", say) is left alone.
    /// </summary>
    public class LanguageFilter : IActionFilter
    {
        void IActionFilter.OnActionExecuting(ActionExecutingContext filterContext)
        {
            var context = filterContext.HttpContext;
            var query = context?.Request?.QueryString;
            if (query == null || context.Session == null)
            {
                return;
            }

            foreach (var name in new[] { "language", "code" })
            {
                var language = Resolve(query[name]);
                if (language != null)
                {
                    RequestLanguages.Choose(context, language);
                    return;
                }
            }
        }

        void IActionFilter.OnActionExecuted(ActionExecutedContext filterContext)
        {
        }

        private static string Resolve(string language)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                return null;
            }

            var available = DefaultSettings.LocalizingService?.Available(language);
            if (available != null)
            {
                return available;
            }

            var fallback = DefaultSettings.DefaultTwoLetterISOLanguageName;
            return !string.IsNullOrEmpty(fallback) && string.Equals(language.Trim(), fallback, StringComparison.OrdinalIgnoreCase) ? fallback : null;
        }
    }
}
