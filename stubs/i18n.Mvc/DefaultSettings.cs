// Stand-in for the i18n library: the process-wide settings.
namespace i18n
{
    public static class DefaultSettings
    {
        /// <summary>
        /// The language used when none of the request's languages is available.
        /// </summary>
        public static string DefaultTwoLetterISOLanguageName { get; set; }

        /// <summary>
        /// Where texts are translated; while it is unset every text shows as written.
        /// </summary>
        public static LocalizingService LocalizingService { get; set; }

        /// <summary>
        /// Makes the views' translated texts into HTML strings; while it is unset they are MvcHtmlStrings.
        /// </summary>
        public static MvcHtmlStringFormatter HtmlStringFormatter { get; set; }
    }
}
