/*
 * Returns the PNG start icon for a device's service home screen. The pixel size comes from the
 * uistyle-servicehome-iconsize request header, and the optional operation value picks which icon
 * to use.
 */
using System.Web.Mvc;
using NLog;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class IconController : Controller
    {
        // GET: Mfp/Icon
        public ActionResult Index(string operation = null)
        {
            var iconSize = Request.Headers.GetValues("uistyle-servicehome-iconsize");
            var size = 48;
            if (iconSize != null)
            {
                // Only the first header value is used. A value other than the four listed sizes
                // falls back to 48, and so does a missing header, which also writes a trace entry.
                switch (iconSize[0])
                {
                    case "48X48":
                        size = 48;
                        break;
                    case "60X60":
                        size = 60;
                        break;
                    case "96X96":
                        size = 96;
                        break;
                    case "128X128":
                        size = 128;
                        break;
                    default:
                        size = 48;
                        break;
                }
            }
            else
            {
                LogManager.GetCurrentClassLogger().Trace("Cannot find header uistyle-servicehome-iconsize on device {0}", Request.UserHostAddress);
            }
            // For example, operation "copy" with header "96X96" serves ~/Content/startcopy_96.png,
            // and no operation serves start_96.png.
            return File(Server.MapPath($"~/Content/start{operation ?? string.Empty}_{size}.png"), "image/png");
        }
    }
}
