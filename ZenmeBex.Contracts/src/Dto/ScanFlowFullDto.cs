/*
 * Builds a full view of a scan flow by copying its fields and turning its parameter links into new
 * configuration objects. Parameters holds the entries whose parameter is not a system one, and
 * they are the same objects as in ScanParameters. Per-flow defaults are then written onto copied
 * parameters, so both lists show them.
 */
using Newtonsoft.Json;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ZenmeBex.Contracts.Dto
{
    public class ScanFlowFullDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public bool Enabled { get; set; }

        public int Order { get; set; }

        public OutputSettings Output { get; set; }

        public ICollection<ScanParameterConfiguration> ScanParameters { get; set; }

        public ICollection<ScanParameterConfiguration> Parameters { get; set; }

        public ScanFlowFullDto()
        {

        }

        public ScanFlowFullDto(ScanFlow flow)
        {
            Id = flow.Id;
            // Enabled is set to true here rather than read from the flow.
            Enabled = true;
            Name = flow.Name;
            Order = flow.Order;
            // The flow's Output object is shared, not copied.
            Output = flow.Output;
            Icon = flow.Icon;
            Description = flow.Description;
            // New configuration objects are made, so swapping their Parameter below leaves the
            // flow's own entries untouched.
            ScanParameters = flow.ScanParameters.Select(f => new ScanParameterConfiguration { Id = f.Id, Order = f.Order, Editable = f.Editable, DefaultValue = f.DefaultValue, Parameter = f.Parameter }).ToList();
            Parameters = ScanParameters.Where(f => !f.Parameter.System).ToList();
            // A non-empty per-flow default is written onto a copy of the Parameter, which other
            // flows share, so the flow's own setting wins in this view alone.
            foreach (ScanParameterConfiguration parameter in ScanParameters.Where(spc => !string.IsNullOrEmpty(spc.DefaultValue)))
            {
                // The copy comes from a JSON round trip, so only members that Json.NET serializes
                // carry over to it.
                parameter.Parameter = JsonConvert.DeserializeObject<ScanParameter>(JsonConvert.SerializeObject(parameter.Parameter));
                parameter.Parameter.DefaultValue = parameter.DefaultValue ?? parameter.Parameter.DefaultValue;
            }
        }
    }
}
