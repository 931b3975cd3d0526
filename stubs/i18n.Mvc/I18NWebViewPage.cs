// Stand-in for the i18n library: the base class of the localised Razor views.
using System;
using System.Web;
using System.Web.Mvc;

namespace i18n
{
    /// <summary>
    /// An MVC Razor view page whose texts are translated into the request's language:
    /// _("text") for HTML output (written unencoded), __("text") where a string is wanted.
    /// </summary>
    public abstract class I18NWebViewPage<TModel> : WebViewPage<TModel>, ILocalizing
    {
        private readonly I18NSession _session = new I18NSession();

        public IHtmlString _(string text)
        {
            var formatter = DefaultSettings.HtmlStringFormatter ?? new MvcHtmlStringFormatter();
            return formatter.Format(__(text));
        }

        /// <summary>
        /// The enum member's name, translated.
        /// </summary>
        public IHtmlString _(Enum value)
        {
            return _(value.ToString());
        }

        public string __(string text)
        {
            return _session.GetText(Context, text);
        }

        /// <summary>
        /// The request's language (see I18NSession.GetLanguageFromSessionOrService), else the default
        /// language.
        /// </summary>
        public string GetCurrentLanguage()
        {
            return _session.GetLanguageFromSessionOrService(Context) ?? DefaultSettings.DefaultTwoLetterISOLanguageName;
        }
    }

    /// <summary>
    /// The page base for views without a model type (a Views/web.config pageBaseType of
    /// "i18n.I18NWebViewPage" gives this class to views without @model).
    /// </summary>
    public abstract class I18NWebViewPage : I18NWebViewPage<dynamic>
    {
    }
}
