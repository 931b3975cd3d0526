/*
 * Serves a file-system protocol for the App_Data/Upload folder. Each POST names an operation and a
 * path, the path is checked to stay inside that folder, and a private helper then lists, reads,
 * writes or deletes files and directories. Replies are plain text: most successful changes return
 * an empty result, and failures return one of the XRX tokens. Any exception that escapes a helper
 * becomes the generic error. Uploaded files whose names end in xst also queue a scan job, as the
 * Start action does, with App_Data/Scan2ZenmeBex as its base directory.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using System.IO;
using ZenmeBex.Web.License;
using System.Threading.Tasks;
using ZenmeBex.Web.Controllers;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
	public class UploadController : BaseMfpController
	{

        private Config Config { get; set; }

        /// <summary>
        /// Plain-text tokens sent back in place of HTTP error codes: generic failure, path outside
        /// the folder, missing target, and directory already present.
        /// </summary>
        const string ConstError = "XRXERROR";
		const string ConstErrorBadName = "XRXBADNAME";
		const string ConstErrorNotFound = "XRXNOTFOUND";
		const string ConstErrorDirExists = "XRXDIREXISTS";
		
        public UploadController(Config config, IDeviceRepository deviceRepo, IJobRepository jobRepository, LicenseInfo license)
            : base(deviceRepo, jobRepository, license)
		{
            Config = config;
		}

		[HttpPost]
		public ActionResult Index(XeroxUploadViewModel model)
		{
            // BaseDir is set before ToFileName runs and stays on the model that SaveFile later
            // reuses.
            model.BaseDir = Server.MapPath("~/App_Data/Upload");
            string path = model.ToFileName();

            try
            {
                // Every operation, including PutFile, which rebuilds its own path from the model,
                // runs only after this containment check.
                if (!IsInsideBaseDir(path, model.BaseDir))
                {
                    Log.Warn("Path {0} is outside of the upload folder.", path);
                    return Content(ConstErrorBadName);
                }

                switch (model.TheOperation)
                {
                    case OperationType.DeleteDirContents:
                        // A DelDir value of "1" only empties the directory. Any other value
                        // removes the directory itself, the same as RemoveDir.
                        if (model.DelDir == "1")
                            return DeleteDirContents(path);
                        else
                            return RemoveDirectory(path);

                    case OperationType.DeleteFile:
                        return DeleteFile(path);

                    case OperationType.GetFile:
                        return GetFile(path);

                    case OperationType.ListDir:
                        return ListDirectory(path);

                    case OperationType.MakeDir:
                        return MakeDirectory(path);

                    case OperationType.PutFile:
                        return SaveFile(model);

                    case OperationType.RemoveDir:
                        return RemoveDirectory(path);

                    default:
                        return Content(ConstError);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An error has occured during receiving file {0}.", model.TheOperation);
                return Content(ConstError);
            }
		}

		[HttpPost]
		public ActionResult Start(string path)
		{
            // Replies with the JSON string "done" once the job has been handed to ScanPool.
            string result = StartScan(path);
            
			return Json(result);
		}

		private static bool IsInsideBaseDir(string path, string baseDir)
		{
			// Both paths are made absolute, so ".." segments are resolved before the comparison.
			// The separator appended to the root stops a longer sibling name from matching: with
			// root C:\data\Upload, C:\data\Upload\a.txt passes but C:\data\UploadOld\a.txt fails.
			// Case is ignored, and the root itself counts as inside.
			var full = Path.GetFullPath(path);
			var root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return full.Equals(root, StringComparison.OrdinalIgnoreCase)
				|| full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		private string StartScan(string path)
		{
            // The scan job gets the path exactly as passed in, plus a fixed scan base directory.
            ScanPool.AddJob(new ScanRequest() { Path = path, BaseDirectory = Server.MapPath("~/App_Data/Scan2ZenmeBex") });

            return "done";
        }
		#region operations

		/// <summary>
		/// vrati seznam adresaru a souboru v zadane ceste.
		/// </summary>
		private ActionResult ListDirectory(string path)
		{
			Log.Trace("Listing directory {0} ...", path);

			var dir = new DirectoryInfo(path);

			ActionResult result;
			if (dir.Exists)
			{
				var retVal = new StringBuilder();
				// Listing the upload root itself yields an empty reply; only directories below it
				// list their entries.
				if (dir.FullName != Server.MapPath("~/App_Data/Upload"))
				{
					foreach (var item in dir.GetDirectories())
					{
						// Directories come first, each name followed by "/" and a newline, then
						// files, each followed by a newline.
						retVal.Append(item.Name).Append("/\n");
					}
					foreach (var item in dir.GetFiles())
					{
						retVal.Append(item.Name).Append("\n");
					}
				}
				result = Content(retVal.ToString());
			}
			else
			{
				result = Content(ConstError);
			}

			return result;
		}

		/// <summary>
		/// uploads file descibed by xst
		/// </summary>  
		private ActionResult SaveFile(XeroxUploadViewModel model)
		{
			var path = model.ToFileName();
			Log.Trace("Saving file {0} ...", path);
			ActionResult result;
			try
			{
			    // A PutFile request with no attached file is reported as the generic error.
			    if (model.SendFile != null)
			    {
			        model.SendFile.SaveAs(path);
                    result = new EmptyResult();

			        // The suffix test ignores case and needs no dot, so any name ending in xst
			        // starts a scan on a background task. The reply does not wait for that task.
			        if (path.EndsWith("xst", StringComparison.OrdinalIgnoreCase))
			        {
                        //start the scan process with given file path
                        Task.Factory.StartNew(() => StartScan(path));
                    }
                }
			    else
			    {
			        result = Content(ConstError);
			    }
				
			}
			catch (Exception x)
			{
				Log.Error(x, "Cannot create file {0}.", path);
				result = Content(ConstError);
			} 
			return result;
		}

		/// <summary>
		/// vrati soubor
		/// </summary>
		private ActionResult GetFile(string path)
		{
			Log.Trace("Getting file {0} ...", path);

			var file = new FileInfo(path);

			if (file.Exists)
			{
				// The content type comes from the file extension via FileUtils.MimeType.
				var ret = File(path, FileUtils.MimeType(file.Extension));
				return ret;
			}
			else
			{
				return Content(ConstErrorNotFound);
			}
		}

		/// <summary>
		/// vymaze v adrsari vsechny soubory a adrasre
		/// </summary>
		private ActionResult DeleteDirContents(string path)
		{
			Log.Trace("Removing content of directory {0} ...", path);

			ActionResult result;
			var dir = new DirectoryInfo(path);
			if (dir.Exists)
			{
				try
				{
					// Top-level files are deleted first, then each subdirectory recursively. A
					// failure partway through leaves earlier deletions in place and returns the
					// generic error.
					foreach (var file in dir.GetFiles())
					{
						file.Delete();
					}
					foreach (var directory in dir.GetDirectories())
					{
						directory.Delete(true);
					}
					result = new EmptyResult();
				}
				catch (Exception x)
				{
					Log.Error(x, "Cannot remove directory {0}.", path);
					result = Content(ConstError);
				}
			}
			else
			{
				result = Content(ConstErrorNotFound);
			}
			return result;
		}

		/// <summary>
		/// vymaze adresar a jeho obsah
		/// </summary>
		private ActionResult RemoveDirectory(string path)
		{
			Log.Trace("Removing directory {0} ...", path);

			ActionResult result;
			if (Directory.Exists(path))
			{
				try
				{
					Directory.Delete(path, true);
					result = new EmptyResult();
				}
				catch (Exception x)
				{
					Log.Error(x, "Cannot remove content of directory {0}", path);
					result = Content(ConstError);
				}
			}
			else
			{
				result = Content(ConstErrorNotFound);
			}
			return result;
		}

		/// <summary>
		/// vytvori novy adresar
		/// </summary>
		private ActionResult MakeDirectory(string path)
		{
			Log.Trace("Creating directory {0} ...", path);

			ActionResult result;
			// An existing directory is reported as XRXDIREXISTS rather than treated as success.
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
					result = new EmptyResult();
				}
				catch (Exception x)
				{
					Log.Error(x, "Cannot create directory {0}, {1}", path);
					result = Content(ConstError);
				}
			}
			else
			{
				result = Content(ConstErrorDirExists);
			}
			return result;
		}

		/// <summary>
		/// smaze soubor
		/// </summary>
		private ActionResult DeleteFile(string path)
		{
			Log.Trace("Removing file {0} ...", path);

			ActionResult result;
			if (System.IO.File.Exists(path))
			{
				try
				{
					System.IO.File.Delete(path);
					result = new EmptyResult();
				}
				catch (Exception x)
				{
					Log.Error(x, "Cannot delete file {0}.", path);
					result = Content(ConstError);
				}
			}
			else
			{
				result = Content(ConstErrorNotFound);
			}
			return result;
		}

		#endregion operations

		/// <summary>
		/// Returns true for any device and access info.
		/// </summary>
		protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
		{
			return true;
		}
	}
}
