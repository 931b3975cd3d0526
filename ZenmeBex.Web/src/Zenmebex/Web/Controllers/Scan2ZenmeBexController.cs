/*
 * Lists, serves and deletes the current user's scans, each stored as a folder named by its
 * record's Path under a base directory, possibly with a matching zip file. Index first purges
 * every record older than seven days, for all users, and then shows the caller's scans oldest
 * first. Download and Twain both build an archive through FileUtils.CreateDownload, then stamp
 * Downloaded and save the record. Both delete routes end in the private Delete, which removes the
 * folder, the zip and the record.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
	public class Scan2ZenmeBexController : BaseController
	{
		private readonly IScan2ZenmeBexRepository _repo;
		private readonly ICredentialRepository _credentialRepo;
		private readonly string _path;

		private String Path
		{
			// Only a null configured directory falls back to the App_Data folder.
			get { return _path ?? Server.MapPath("~/App_Data/Scan2ZenmeBex"); }
		}

		public Scan2ZenmeBexController(Config config, IScan2ZenmeBexRepository repo, ICredentialRepository credentialRepo)
		{
			_path = config.Scan.Scan2OdDirectory;
			_repo = repo;
			_credentialRepo = credentialRepo;
		}

		// GET: Scan2ZenmeBex
		[Authorize]
		public ActionResult Index()
		{
			DateTime since = DateTime.Now.AddDays(-7);
			// ToList materializes the expired records before any are removed, so the query is not
			// enumerated while entries are deleted.
			_repo.All().Where(e => e.Performed < since).ToList().ForEach(Delete);

			long userId = ((ZenmeBexPrincipal)User).Id;
			var scans = _repo.Get(new User{Id = userId});
			return View(scans.OrderBy(e => e.Performed).ToList());
		}

		[Authorize]
		public FileResult Download(long id)
		{
			Scan2ZenmeBex scan = _repo.Get(id);
			long userId = ((ZenmeBexPrincipal)User).Id;
			if (scan != null && scan.User.Id == userId)
			{
				string path = System.IO.Path.Combine(Path, scan.Path);
				// A missing folder gives a 404 before Downloaded is stamped.
				if (Directory.Exists(path))
				{
					DownloadFile downloadFile = FileUtils.CreateDownload(path);
					scan.Downloaded = DateTime.Now;
					_repo.Update(scan);
				
					return File(downloadFile.Path, downloadFile.MimeType, downloadFile.Name);
				}

			    throw new HttpException(404, $"Scan folder {path} wasn't found!");
			}
		    throw new HttpException(403, "This scan belongs to another user or wasn't found!");
		}

		[Authorize]
		public FileResult Twain(string user)
		{
			// Proceeds only when the named login credential belongs to the caller.
			Credential credential = _credentialRepo.Find(0, CredentialType.Login, user);
			if (credential != null && credential.User != null && credential.User.Id == ((ZenmeBexPrincipal)User).Id)
			{
				// Because each call stamps Downloaded, repeated calls step through undownloaded
				// scans oldest first.
				Scan2ZenmeBex scan = _repo.Get(credential.User).OrderBy(e => e.Performed).FirstOrDefault(e => e.Downloaded == null);
				if (scan != null)
				{
					DownloadFile downloadFile = FileUtils.CreateDownload(System.IO.Path.Combine(Path, scan.Path));
					scan.Downloaded = DateTime.Now;
					_repo.Update(scan);

					return File(downloadFile.Path, downloadFile.MimeType, downloadFile.Name);
				}

                throw new HttpException(404, "There is no scan for specified user!");
			}

            throw new HttpException(404, "User wasn't found!");
		}

		[Authorize]
		[HttpPost]
		public JsonResult Delete(long id)
		{
			Scan2ZenmeBex scan = _repo.Get(id);
			long userId = ((ZenmeBexPrincipal)User).Id;
			// Unknown scans, ownerless scans and other users' scans get a failure reply rather
			// than an exception.
			if (scan == null || scan.User == null || scan.User.Id != userId)
			{
				return Json(new {success = false, message = __("Scan has not been deleted!")});
			}
			try
			{
				Delete(scan);
				return Json(new {success = true, message = __("Scan has been successfully deleted!")});
			}
			catch (Exception e)
			{
				Log.Error(e, "Error during deleting scan to ZenmeBex.");
				return Json(new {success = false, message = __("Scan has not been deleted!")});
			}
		}

		private void Delete(Scan2ZenmeBex scan)
		{
			// For a scan Path of "abc", this removes folder "abc" recursively, then "abc.zip", and
			// only then the record, so a failure while deleting files leaves the record in place.
			DirectoryInfo scanFolder = new DirectoryInfo(System.IO.Path.Combine(Path, scan.Path));
			if (scanFolder.Exists)
			{
				scanFolder.Delete(true);
			}

			FileInfo zip = new FileInfo(System.IO.Path.Combine(Path, $"{scan.Path}.zip"));
			if (zip.Exists)
			{
				zip.Delete();
			}

			_repo.Delete(scan);
		}
	}

}
