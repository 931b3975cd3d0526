using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The scan parameters that flows ask for (Scan section, "Scan parameters").
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class ScanParameterController : BaseController
    {
        private readonly IScanParameterRepository _repo;

        public ScanParameterController(IScanParameterRepository repo)
        {
            _repo = repo;
        }

        public ActionResult Index()
        {
            return View(_repo.All().OrderBy(e => e.Title).ToList());
        }

        /// <summary>
        /// Id 0 starts a new parameter.
        /// </summary>
        public ActionResult Edit(long id = 0)
        {
            var parameter = _repo.Get(id);
            return View(parameter == null ? new ScanParameterViewModel() : new ScanParameterViewModel(parameter));
        }

        /// <summary>
        /// A parameter that fails validation comes back with its messages; the stored one takes the
        /// posted values, its System flag stays.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(ScanParameterViewModel model)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            var posted = model.ToScanParameter();
            var parameter = _repo.Get(model.Id) ?? posted;
            parameter.Title = posted.Title;
            parameter.Key = posted.Key;
            parameter.Type = posted.Type;
            parameter.DefaultValue = posted.DefaultValue;
            parameter.Required = posted.Required;
            parameter.Configuration = posted.Configuration;
            _repo.Update(parameter);
            return RedirectToAction("Index");
        }
    }
}
