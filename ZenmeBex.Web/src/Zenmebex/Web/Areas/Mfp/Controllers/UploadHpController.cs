/*
 * Takes files posted by a device into a folder named after the scan job under App_Data/Upload.
 * Once the request reports the transfer as completed, it queues a scan request for the pool. The
 * job id is turned into a full path and checked with IsInsideDirectory before any folder is made.
 * The reply is the plain text "OK", or "Fail" after any exception is logged.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class UploadHpController : BaseMfpController
    {
        public UploadHpController(IDeviceRepository deviceRepository, IJobRepository jobRepository,
            LicenseInfo license)
            : base(deviceRepository, jobRepository, license)
        {
        }

        [HttpPost]
        public ActionResult Index(HpUploadViewModel model)
        {
            model.BaseDir = Server.MapPath("~/App_Data/Upload");
            try
            {
                // GetFullPath resolves ".." parts, so an id like "..\x" yields a path outside the
                // base and is rejected below.
                var pathToSave = Path.GetFullPath(Path.Combine(model.BaseDir, model.ScanJobId));
                if (!IsInsideDirectory(pathToSave, Path.GetFullPath(model.BaseDir)))
                {
                    throw new ArgumentException("Scan job id does not denote a folder below the upload directory.");
                }

                if (!Directory.Exists(pathToSave))
                {
                    Directory.CreateDirectory(pathToSave);
                }

                string hpFilePath = null;
                foreach (string file in Request.Files)
                {
                    HttpPostedFileBase hpfilebase = Request.Files[file];
                    // Empty parts are skipped, so they neither create files nor set hpFilePath.
                    if (hpfilebase.ContentLength <= 0) continue;
                    var fileName = Path.Combine(pathToSave, Path.GetFileName(hpfilebase.FileName));
                    // Drops the last character, so "page1.tiff" is stored as "page1.tif".
                    if (fileName.EndsWith("tiff"))
                        fileName = fileName.Substring(0, fileName.Length - 1);
                    hpfilebase.SaveAs(fileName);
                    // If several .hp files arrive, the last one saved is queued.
                    if (fileName.EndsWith(".hp"))
                        hpFilePath = fileName;
                }

                if (model.TransmittingState == "Completed")
                {
                    // Without an .hp file in this request, the job points at info.kyo in the same
                    // folder.
                    ScanPool.AddJob(new ScanRequest
                    {
                        Path = hpFilePath ?? Path.Combine(pathToSave, "info.kyo"),
                        BaseDirectory = Server.MapPath("~/App_Data/Scan2ZenmeBex"),
                    });
                }

                return Content("OK");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An error has occured during receiving {0} file(s): {1}", model.ScanFileCount, model.ServerContextId);
            }

            return Content("Fail");
        }

        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return true;
        }

        private static bool IsInsideDirectory(string path, string baseDir)
        {
            // Ending root with exactly one separator stops "C:\Upload2\a" from matching base
            // "C:\Upload". Adding the separator to path lets the base folder itself pass.
            var root = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return (path + Path.DirectorySeparatorChar).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
