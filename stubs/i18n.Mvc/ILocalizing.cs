// Stand-in for the i18n library: something that translates texts for a view.
using System.Web;

namespace i18n
{
    public interface ILocalizing
    {
        IHtmlString _(string text);
    }
}
