using System.Web.Mvc;
using i18n;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The texts of the Konica Minolta panel apps (006) in a language.
    /// </summary>
    public class LocalizationController : Controller
    {
        /// <summary>
        /// Each translated text of the language's messages.po, by its English text.
        /// </summary>
        public ActionResult Index(string language)
        {
            return Json(DefaultSettings.LocalizingService.GetTexts(language), JsonRequestBehavior.AllowGet);
        }
    }
}
