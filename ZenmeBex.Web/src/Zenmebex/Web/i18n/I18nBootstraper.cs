/*
 * Sets the i18n library's process-wide defaults on construction: English as the default language,
 * a LocalizingService, and the MVC HTML string formatter. Register adds LanguageFilter to the
 * global MVC filters.
 */
using System.Web.Mvc;
using i18n;

namespace ZenmeBex.Web.i18n
{
    public class I18nBootstraper
    {
        /// <summary>
        /// Reads and writes the library's static default, so a change through any instance affects
        /// all of them.
        /// </summary>
        public string DefaultTwoLetterISOLanguageName { 
            get { return DefaultSettings.DefaultTwoLetterISOLanguageName; } 
            set { DefaultSettings.DefaultTwoLetterISOLanguageName = value; } 
        }

        public I18nBootstraper()
        {
            DefaultTwoLetterISOLanguageName = "en";
            DefaultSettings.LocalizingService = new LocalizingService();
            DefaultSettings.HtmlStringFormatter = new MvcHtmlStringFormatter();
        }

        public void Register()
        {
            GlobalFilters.Filters.Add(new LanguageFilter());
        }
    }
}
