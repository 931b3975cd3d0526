/*
 * Builds the detail view of a scan flow, turning each scan setting into a localized Setting and
 * each flow parameter into a Parameter.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class FlowDetailViewModel
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public IList<Setting> Settings { get; set; }

        public Dictionary<string, string> Settings2 { get; set; }

        public IList<Parameter> Parameters { get; set; }

        public string Action { get; set; }

        public bool IsBusy { get; set; }

        public FlowDetailViewModel()
        {
            // Only Parameters is initialized here; Settings and Settings2 stay null until set.
            Parameters = new List<Parameter>();
        }

        public FlowDetailViewModel(global::i18n.ILocalizing localizing, ScanFlow scanFlow)
        {
            Id = scanFlow.Id;
            Name = scanFlow.Name;
            Description = scanFlow.Description;
            // Settings receive the localizer so their option texts are translated; Parameters
            // don't take it.
            Settings = scanFlow.ScanSettings.Select(e => new Setting(localizing, e)).ToList();
            Parameters = scanFlow.Parameters.Select(e => new Parameter(e)).ToList();
        }
    }

}
