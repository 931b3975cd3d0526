/*
 * Defines a scan workflow: its name, order, destinations, scan parameters and output settings,
 * with the output persisted as JSON strings. OutputJson and ZonesJson both read and write the one
 * Output object, splitting its zones into their own column; the other JSON columns are parsed on
 * demand by Separation and Enhancements. ScanSettings and _Parameter look parameters up by key and
 * expect each key exactly once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public class ScanFlow : IBaseEntity
    {
        #region Fields

        public static string Resolution = "set_resolution";
        public static string Sides = "set_sides";
        public static string Color = "set_color";
        public static string Size = "set_size";
        public static string SeparateScan = "set_separate";

        /// <summary>
        /// Holds four of the five key fields; SeparateScan is left out here but is included in
        /// ScanSettings.
        /// </summary>
        public static readonly IEnumerable<string> SettingKeys = new List<string>
        {
            Resolution, 
            Sides, 
            Color, 
            Size              
        };


        #endregion

        #region Properties

        public Int64 Id { get; set; }
        public FlowType Type { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String Icon { get; set; }
        public Boolean Enabled { get; set; }
        public int Order { get; set; }

        #endregion
        
        #region Keys

        public virtual ICollection<ScanParameterConfiguration> ScanParameters { get; set; }

        /// <summary>
        /// Output setting, for the Scan functionality
        /// </summary>
        public OutputSettings Output { get; set; }

        /// <summary>
        /// Settings kept as JSON columns, with defaults where a column is empty: OutputJson holds
        /// Output without its zones, ZonesJson the zones ({"Zones": [...]}), whose "Zones" array is
        /// Output.Zones. The methods below read the other columns.
        /// </summary>
        public string OutputJson
        {
            get
            {
                var output = JObject.FromObject(Output);
                // Zones is dropped because ZonesJson stores it, so the two columns do not hold the
                // zones twice.
                output.Remove("Zones");
                return output.ToString(Formatting.None);
            }
            set
            {
                // The current zones are captured before Output is replaced and restored after, so
                // setting OutputJson and ZonesJson in either order keeps both; an empty value
                // yields default OutputSettings.
                var zones = Output?.Zones;
                Output = FromJson<OutputSettings>(value);
                Output.Zones = zones;
            }
        }
        public string SeparationSettingsJson { get; set; }
        public string ImageEnhancementsJson { get; set; }
        public string ZonesJson
        {
            // Wraps the raw zones array in an object; with no zones this yields {"Zones":[]},
            // never an empty string, so ZonesDefinition always deserializes the JSON.
            get { return "{\"Zones\":" + (string.IsNullOrEmpty(Output.Zones) ? "[]" : Output.Zones) + "}"; }
            // Only the "Zones" member is kept, re-serialized compactly; a missing member or empty
            // value leaves Output.Zones null. Example: {"Zones":[{"Page":1}]} stores [{"Page":1}].
            set { Output.Zones = string.IsNullOrEmpty(value) ? null : JObject.Parse(value)["Zones"]?.ToString(Formatting.None); }
        }

        public SeparationSettings Separation()
        {
            // Each call parses the column again and returns a new object, so edits to the result
            // are lost unless the JSON is written back.
            return FromJson<SeparationSettings>(SeparationSettingsJson);
        }

        public ImageEnhancements Enhancements()
        {
            return FromJson<ImageEnhancements>(ImageEnhancementsJson);
        }

        public ZonesDefinition ZonesDefinition()
        {
            return FromJson<ZonesDefinition>(ZonesJson);
        }

        private static T FromJson<T>(string json) where T : new()
        {
            // Null or empty JSON gives a fresh default instance instead of null.
            return string.IsNullOrEmpty(json) ? new T() : JsonConvert.DeserializeObject<T>(json);
        }

		#region Navigation Properties

        public virtual Destination Destination { get; set; }

        /// <summary>
        /// Where a hot folder or mailbox flow takes its documents from.
        /// </summary>
        public virtual Destination Input { get; set; }
        
        public virtual ICollection<SecondaryDestination> Destinations { get; set; }

        public ScanFlow()
        {
            Output = new OutputSettings();
            ScanParameters = new List<ScanParameterConfiguration>();
            Destinations = new List<SecondaryDestination>();
            Type = FlowType.ScanFlow;
        }

        public ScanParameterConfiguration _Parameter(String key)
        {
            // Single throws when no parameter, or more than one, has this key.
            return ScanParameters.Single(x => x.Parameter.Key == key);
        }

        private IList<ScanParameterConfiguration> _Parameters(params string[] keys)
        {
            return keys.Select((key) => _Parameter(key)).ToList();
        }

        public IList<ScanParameterConfiguration> ScanSettings {
            // Requires all five system keys to be configured, otherwise the lookup throws.
            get { return _Parameters(Resolution, Sides, Color, Size, SeparateScan); }
        }

        public IEnumerable<ScanParameterConfiguration> Parameters
        {
            // Only non-system parameters, sorted by Order; the query is deferred and re-evaluated
            // on each enumeration.
            get { return ScanParameters.Where(x => x.Parameter.System == false).OrderBy(e => e.Order); }
        }

        public ICollection<Department> Departments { get; set; }

        public virtual ICollection<Group> Groups { get; set; }
        #endregion
    }
    #endregion
}
