/*
 * Carries zone editor data both ways. Index fills the flow name, image URL, parsed zones and
 * display flags, while Save reads the flow id, the raw ZoneDefinition JSON and an optional
 * uploaded BackgroundImage.
 */
using System.Collections.Generic;
using System.Web;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class ZonalOcrViewModel
    {
        public long Flow { get; set; }
        public string FlowName { get; set; }
        public string UrlImage { get; set; }
        public HttpPostedFileBase BackgroundImage { get; set; }
        public string ZoneDefinition { get; set; }
        public IList<OcrZone> Zones { get; set; }
        public bool EnableIcr { get; set; }
        public bool HideSeparator { get; set; }
        public bool Landscape { get; set; }

        public ZonalOcrViewModel()
        {
        }
    }
}
