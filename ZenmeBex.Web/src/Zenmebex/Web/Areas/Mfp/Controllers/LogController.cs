/*
 * Writes the caller's msg as a warning to a logger whose name is given by the sys value.
 */
using System.Web.Mvc;
using NLog;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class LogController : Controller
    {
        // GET: /Mfp/Log/Warn
        public ActionResult Warn(string sys, string msg)
        {
            LogManager.GetLogger(sys).Warn(msg);
            return new EmptyResult();
        }
    }
}
