// Stand-in for the i18n library: turns a translated text into an HTML string for the views.
using System.Web;
using System.Web.Mvc;

namespace i18n
{
    /// <summary>
    /// The text is taken as it is (MvcHtmlString): the views write it unencoded.
    /// </summary>
    public class MvcHtmlStringFormatter
    {
        internal IHtmlString Format(string text)
        {
            return new MvcHtmlString(text);
        }
    }
}
