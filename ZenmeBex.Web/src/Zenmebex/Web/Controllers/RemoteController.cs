/*
 * Delivers a copy of a print job to its device and removes a job's spooled file, both answering
 * with an IdResponse in JSON. Print sets the job's data file to its spooler path, then chooses
 * IPP, LPR or JetDirect from the device's delivery type. Delete removes the file locally only when
 * the path stays inside the spooler directory, and reports any failure as a message instead of
 * throwing.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Ipp;
using ZenmeBex.Contracts.Enums;

using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    public class RemoteController : BaseController
    {
        // The same 5 the printing node (014) gives IppHelper.Print.
        private int RetriesCount => 5;

        public ActionResult Print(Copy copy, PrintOptions options)
        {
            Log.Info("Remote printing of job {0} on device {1} by user {2}",  copy.Job.Title, copy.Device.Name, copy.User.UserName);

            var type = copy.Device.DeliveryType;

            try
            {
                // This is set before the branches, so every delivery method gets the spooler path
                // as the job's data file.
                copy.Job.DataFile = copy.Job.SpoolerPath();
                if (DeliveryTypeHelper.SupportsIpp(type))
                {
                    copy.Name = IppHelper.Print(copy, options, this.RetriesCount, true);
                }
                else if (type == DeliveryType.Lpr)
                {
                    LprWrapper.Print(copy, options, true);
                }
                else if (type == DeliveryType.JetDirect)
                {
                    JetDirect.Print(copy, options, true);
                }
                else
                {
                    // An unknown type is only logged, so the action still returns JSON, with
                    // whatever name the copy already had.
                    Log.Error("Unknown delivery type {0}", type);
                }
                
            }
            catch (Exception ex)
            {
                Log.Error("Cannot deliver job! {0}", ex.Message);
                // After logging, the same exception is rethrown, so the caller gets the error
                // rather than a JSON reply.
                throw;
            }

            return Json(new IdResponse(copy.Name ?? String.Empty));
        }

        public ActionResult Delete(long id, string path)
        {
            string result = string.Empty;
            try
            {
                DeleteWrapper wrapper = new DeleteWrapper(null);
                Job job = new Job { Id = id, DataFile = path };
                // The path names a file of this server's spooler; one that leads out of it is refused.
                var spooler = Path.GetFullPath(StaticHolder.SpoolerDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Path.Combine returns a rooted path unchanged, so absolute paths are checked too;
                // for example, ..\x under C:\spool\ resolves to C:\x and fails, while an empty
                // path passes.
                var inside = string.IsNullOrEmpty(path) || Path.GetFullPath(Path.Combine(spooler, path)).StartsWith(spooler, StringComparison.OrdinalIgnoreCase);

                // A refused path and a failed removal give the same message.
                if (!inside || !wrapper.RemoveLocaly(job))
                {
                    result = "File doesn't exist";
                }
            }
            catch
            {
                result = "Error during removing file.";
            }

            // AllowGet lets GET requests receive this JSON, which MVC blocks by default.
            return Json(new IdResponse(result), JsonRequestBehavior.AllowGet);
        }
       
    }
}
