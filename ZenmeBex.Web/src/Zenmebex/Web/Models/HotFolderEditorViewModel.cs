/*
 * Carries a scan flow, its OCR zones parsed from the flow's JSON, and a select list of
 * destinations for the hot folder editor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class HotFolderEditorViewModel
    {
        public ScanFlow ScanFlow { get; set; }
        public IEnumerable<SelectListItem> DestinationList { get; set; }

        public long Id
        {
            // Id is 0 when no flow is set, as after the parameterless constructor.
            get { return ScanFlow == null ? 0 : ScanFlow.Id; }
        }

        public IEnumerable<OcrZone> Zones { get; set; }
        public bool ZoneEditor { get; set; }

        public HotFolderEditorViewModel()
        {
        }

        public HotFolderEditorViewModel(ScanFlow flow, IEnumerable<Destination> destinations)
        {
            ScanFlow = flow;
            Zones = (!string.IsNullOrEmpty(flow.Output.Zones)) ? JsonConvert.DeserializeObject<IList<OcrZone>>(flow.Output.Zones) : new List<OcrZone>();
            // Only the flow's own destination is preselected, and a flow without one preselects
            // nothing. Select runs lazily when the list is enumerated.
            DestinationList = destinations.Select(e => new SelectListItem { Value = e.Id.ToString(), Text = e.Name, Selected = flow.Destination != null && e.Id == flow.Destination.Id });
        }
    }
}
