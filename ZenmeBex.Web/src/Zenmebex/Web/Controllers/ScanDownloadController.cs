/*
 * Serves a scan folder as a download. The code must equal a stored scan's Path, which is joined to
 * the configured scan directory, or to App_Data/Scan2ZenmeBex when that setting is null. When the
 * folder exists, FileUtils.CreateDownload builds the file, the scan's Downloaded time is set and
 * saved, and the file is returned. A missing record or folder gives HTTP 404.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers
{
    public class ScanDownloadController : Controller
    {
        private readonly IScan2ZenmeBexRepository _repo;
        private readonly string _path;

        private string Path { get { return _path ?? Server.MapPath("~/App_Data/Scan2ZenmeBex"); } }

        public ScanDownloadController(Config config, IScan2ZenmeBexRepository repo)
        {
            _path = config.Scan.Scan2OdDirectory;
            _repo = repo;
        }

        public FileResult Direct(string code)
        {
            var scan = _repo.All().FirstOrDefault(e => e.Path == code);
            if (scan != null)
            {
                // System.IO.Path is spelled out because the Path property hides that class name
                // inside this controller.
                var path = System.IO.Path.Combine(Path, scan.Path);
                if (Directory.Exists(path))
                {
                    var file = FileUtils.CreateDownload(path);
                    scan.Downloaded = DateTime.Now;
                    _repo.Update(scan);

                    return File(file.Path, file.MimeType, file.Name);
                }
                else
                {
                    throw new HttpException(404, string.Format("Scan folder {0} wasn't found!", path));
                }
            }
            else
            {
                throw new HttpException(404, string.Format("There is no scan with code {0}!", code));
            }
        }
    }
}
