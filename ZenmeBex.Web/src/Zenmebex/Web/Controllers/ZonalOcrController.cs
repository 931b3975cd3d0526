/*
 * Admin editor for a scan flow's OCR zones. The zones are stored as a JSON string in
 * flow.Output.Zones, alongside an optional background JPEG under /Content/zones named by the flow
 * id. Index fills a ZonalOcrViewModel from the flow and the image file. Save writes the zone JSON
 * back, replaces the image when one is uploaded, and redirects to the Edit action of the
 * controller named after the flow's type.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class ZonalOcrController : BaseController
    {
        private IScanFlowRepository FlowRepository { get; set; }
        public ZonalOcrController(IScanFlowRepository flowRepo)
        {
            FlowRepository = flowRepo;
        }

        public ActionResult Index(long id)
        {
            var flow = FlowRepository.Get(id);
            var model = new ZonalOcrViewModel
            {
                Flow = id,
                FlowName = flow.Name,
                ZoneDefinition = flow.Output.Zones,
                EnableIcr = OCREngine.IsIcrEnabled(),
                HideSeparator = flow.Separation().Separation != SeparateMode.OneDocument
            };

            string backgroundPath = string.Format("/Content/zones/{0}.jpg", flow.Id);

            // The image URL is set only when the file exists, so otherwise the view gets null.
            if (System.IO.File.Exists(Server.MapPath(backgroundPath)))
            {
                model.UrlImage = backgroundPath;
            }
            model.Zones = (!string.IsNullOrEmpty(model.ZoneDefinition)) ? JsonConvert.DeserializeObject<IList<OcrZone>>(model.ZoneDefinition) : new List<OcrZone>();
            // One landscape zone is enough to put the whole editor in landscape.
            model.Landscape = model.Zones.Any(e => e.Landscape);
            return View(model);
        }

        [HttpPost]
        public ActionResult Save(ZonalOcrViewModel model)
        {
            var flow = FlowRepository.Get(model.Flow);
            flow.Output.Zones = model.ZoneDefinition;
            FlowRepository.Update(flow);
            if (model.BackgroundImage != null)
            {
                // A failed image save is only logged, so the zone JSON stays saved and the
                // redirect still happens.
                try
                {
                    ImageHelper.Save(model.BackgroundImage.InputStream, Server.MapPath(string.Format("~/Content/zones/{0}.jpg", flow.Id)), ImageFormat.Jpeg, 500, 700);
                }
                catch (Exception e)
                {
                    Log.Warn("Background image cannot be updated: {0}", e.Message);
                }
            }
            var type = flow.Type.ToString();
            return RedirectToAction("Edit", type, new { id = model.Flow });
        }
    }
}
