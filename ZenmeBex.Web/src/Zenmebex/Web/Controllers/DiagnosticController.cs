/*
 * Admin diagnostics: lists active authentication sessions and serves application log files.
 * ShowLog and ShowJsonLog build a dated file name under the log type's directory and fall back to
 * the undated file. If neither file exists, they return a JSON object with IsSuccess "false-log".
 * DownloadLog passes the directory, log name and day count to FileUtils and sends the file that
 * the returned DownloadFile describes.
 */
using System;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class DiagnosticController : BaseController
    {
        public ActionResult Index()
        {
            return View(new DownloadLogViewModel());
        }

        public ActionResult ActiveUsers()
        {
            ICollection<AuthenticationHandshake> users = AuthHelper.ActiveSessions();
            return View(users);
        }

        public ActionResult ShowLog(LogType type, string date)
        {
            // With no date the current day is used. Otherwise Convert.ToDateTime parses the text
            // with the current culture and throws on text it cannot read.
            DateTime checkedDate = DateTime.Now;
            if(date != null && date != "")
            {
                checkedDate = Convert.ToDateTime(date);
            }
            
            var basePath = Server.MapPath("~");
            // The format places the log name first and the date second, giving names such as
            // name.yyyy-MM-dd.log.
            string fileToShow = Path.Combine(basePath, LogTypeHelper.Directory(type), string.Format("{1}.{0:yyyy}-{0:MM}-{0:dd}.log", checkedDate, LogTypeHelper.Name(type)));
            if (!System.IO.File.Exists(fileToShow))
            {
                fileToShow = Path.Combine(basePath, LogTypeHelper.Directory(type), string.Format("{0}.log", LogTypeHelper.Name(type)));
            }

            if (!System.IO.File.Exists(fileToShow))
            {
                return Json(new { IsSuccess = "false-log", Message = __("Requested log file does not exist!") }, JsonRequestBehavior.AllowGet);
            }

            // The file is sent as plain text with a windows-1250 charset declared.
            return File(fileToShow, "text/plain;charset=windows-1250");
        }

        public JsonResult ShowJsonLog(LogType type, string date, bool check = false)
        {
            DateTime checkedDate = DateTime.Now;
            if (date != null && date != "")
            {
                checkedDate = Convert.ToDateTime(date);
            }

            var basePath = Server.MapPath("~");
            string fileToShow = Path.Combine(basePath, LogTypeHelper.Directory(type), string.Format("{1}.{0:yyyy}-{0:MM}-{0:dd}.json", checkedDate, LogTypeHelper.Name(type)));
            if (!System.IO.File.Exists(fileToShow))
            {
                fileToShow = Path.Combine(basePath, LogTypeHelper.Directory(type), string.Format("{0}.json", LogTypeHelper.Name(type)));
            }

            if (!System.IO.File.Exists(fileToShow))
            {
                return Json(new { IsSuccess = "false-log", Message = __("Requested log file does not exist!") }, JsonRequestBehavior.AllowGet);
            }

            // With check set, the action only confirms that a file exists and does not read it.
            if(check)
            {
                return Json(new { IsSuccess = "ok"}, JsonRequestBehavior.AllowGet);
            }

            // The file holds comma-separated JSON objects. Trimming the whitespace and the
            // trailing comma, then adding brackets, forms an array text, which Json serializes as
            // a single string value.
            return Json("[" + System.IO.File.ReadAllText(fileToShow, Encoding.UTF8).Trim().TrimEnd(',') + "]", JsonRequestBehavior.AllowGet);
        }

        public ActionResult DownloadLog()
        {
            return View(new DownloadLogViewModel());
        }
        
        [HttpPost]
        public ActionResult DownloadLog(DownloadLogViewModel model)
        {
            // model.Days is passed on as the day count for the download.
            DownloadFile df = FileUtils.CreateLogDownload(Path.Combine(Server.MapPath("~"), LogTypeHelper.Directory(model.Type)), LogTypeHelper.Name(model.Type), model.Days);
            return File(df.Path, df.MimeType, df.Name);
        }
    }
}
