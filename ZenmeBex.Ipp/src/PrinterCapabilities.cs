/*
 * Builds a printer's set of accepted job options from an IPP attribute response, and reports
 * whether color, sides and finishing may be changed. The IppData constructor reads name, location
 * and the PDL-override and color flags. When PDL override is supported, it fills the option lists
 * from the advertised job-creation attributes, or adds defaults when that list is empty. Each fill
 * method converts strings through PrintOptionsHelper and skips unrecognised and duplicate values.
 * Static instances supply fixed capability sets for the empty, error, simple and local cases.
 */
using System.Collections.Generic;
using System.Text;
using NLog;

namespace ZenmeBex.Ipp
{
    public class PrinterCapabilities
    {
        public string Name { get; set; }

        public string Location { get; set; }

        public bool SupportsPdlOverride { get; set; }

        public bool IsColor { get; set; }

        public IList<FinishingOption> FinishingOptions { get; set; }

        public IList<SidesOption> SideOptions { get; set; }

        public IList<ColorOption> ColorOptions { get; set; }

        public bool SupportsNumberUp { get; set; }

        public bool SupportsCopies { get; set; }

        public bool SupportsRange { get; set; }

        public IList<string> Features { get; set; }

        private Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The lists start empty rather than null, so Contains, Count and string.Join in the other
        /// members work even when nothing is read.
        /// </summary>
        public PrinterCapabilities()
        {
            FinishingOptions = new List<FinishingOption>();
            SideOptions = new List<SidesOption>();
            ColorOptions = new List<ColorOption>();
            Features = new List<string>();
        }



        public PrinterCapabilities(IppData data) : this()
        {
            Name = data.GetAttribute("printer-make-and-model");
            Location = data.GetAttribute("printer-location");
            _log.Trace("Received printer capabilities for {0}\n{1}.", Name, data);

            // PDL override is read against the value "attempted", and color against "1".
            SupportsPdlOverride = data.GetBoolAttribute("pdl-override-supported", "attempted");
            IsColor = data.GetBoolAttribute("color-supported", "1");
            // Without PDL override nothing else is read. The lists stay empty, the Supports flags
            // stay false, and every CanModify property returns false.
            if (SupportsPdlOverride)
            {
                // Features is replaced with the printer's own list, and each option group is
                // filled only when its attribute name appears in that list.
                Features = data.GetAttributes("job-creation-attributes-supported");
                if (Features.Count > 0)
                {
                    SupportsNumberUp = Features.Contains("number-up");
                    SupportsCopies = Features.Contains("copies");
                    SupportsRange = Features.Contains("page-ranges");

                    if (Features.Contains("sides"))
                    {
                        FillDuplex(data);
                    }

                    if (Features.Contains("finishings"))
                    {
                        FillFinishings(data);
                    }

                    if (Features.Contains("print-color-mode"))
                    {
                        FillColors(data);
                    }

                    // Returning here skips AddDefaultFeatures. A printer that lists attributes but
                    // not "sides" therefore ends up with no side options.
                    return;
                }

                // Reached only when PDL override is supported but the printer lists no
                // job-creation attributes; defaults are assumed instead.
                AddDefaultFeatures();
            }
        }

        /// <summary>
        /// Assumes copies and all three sides values are available. Monochrome is added only for
        /// color printers, so a mono printer's ColorOptions stays empty. Finishings stay empty in
        /// every case.
        /// </summary>
        private void AddDefaultFeatures()
        {
            SupportsCopies = true;
            SideOptions.Add(SidesOption.OneSided);
            SideOptions.Add(SidesOption.TwoSidedLongEdge);
            SideOptions.Add(SidesOption.TwoSidedShortEdge);
            if (IsColor)
            {
                ColorOptions.Add(ColorOption.Monochrome);
            }
        }

        private void FillColors(IppData data)
        {
            var colors = data.GetAttributes("print-color-mode-supported");
            foreach (var color in colors)
            {
                var c = PrintOptionsHelper.ToColor(color);
                // Unrecognised modes are dropped and a repeated mode is added once. For example,
                // "color", "auto", "color" gives just [Color].
                if (c != ColorOption.NotSelected && !ColorOptions.Contains(c))
                {
                    ColorOptions.Add(c);
                }
            }
        }

        private void FillFinishings(IppData data)
        {
            var finishings = data.GetAttributes("finishings-supported");
            foreach (var opt in finishings)
            {
                var c = PrintOptionsHelper.ToFinishings(opt);
                // For example, a printer listing "3", "4", "4", "99" gets [None, Staple].
                if (c != FinishingOption.NotSelected && !FinishingOptions.Contains(c))
                {
                    FinishingOptions.Add(c);
                }
            }
        }

        private void FillDuplex(IppData data)
        {
            var sides = data.GetAttributes("sides-supported");
            foreach (var side in sides)
            {
                var c = PrintOptionsHelper.ToSides(side);
                // Unknown keywords and repeats are skipped, so each sides value appears at most
                // once.
                if (c != SidesOption.NotSelected && !SideOptions.Contains(c))
                {
                    SideOptions.Add(c);
                }
            }
        }

        public bool CanModifyColor
        {
            // Depends only on IsColor, not on what ColorOptions contains.
            get { return SupportsPdlOverride && IsColor; }
        }

        public bool CanModifySides
        {
            // Needs more than one sides value, because a single value leaves nothing to choose.
            get { return SupportsPdlOverride && SideOptions.Count > 1; }
        }

        public bool CanModifyFinishing
        {
            // Needs three or more entries. A printer offering only None and Staple has a count of
            // 2 and is reported as not modifiable.
            get { return SupportsPdlOverride && FinishingOptions.Count > 2; }
        }

        public override string ToString()
        {
            // Puts each setting on its own line and joins the lists with commas.
            var sb = new StringBuilder();
            sb.AppendLine(Name);
            sb.AppendFormat("PDL override: {0}\n", SupportsPdlOverride);
            sb.AppendFormat("Color: {0}\n", IsColor);
            sb.AppendFormat("Range: {0}\n", SupportsRange);
            sb.AppendFormat("Copies: {0}\n", SupportsCopies);
            sb.AppendFormat("NumberUp: {0}\n", SupportsNumberUp);
            sb.AppendFormat("Finishings: {0}\n", string.Join(",", FinishingOptions));
            sb.AppendFormat("Sides: {0}\n", string.Join(",", SideOptions));
            sb.AppendFormat("Colors: {0}\n", string.Join(",", ColorOptions));
            sb.AppendFormat("Features: {0}\n", string.Join(",", Features));
            return sb.ToString();
        }

        /// <summary>
        /// These static instances are shared by every caller. Their properties and lists can be
        /// changed, and a change made through one reference is seen through all of them.
        /// </summary>
        public static PrinterCapabilities Empty = new PrinterCapabilities();

        /// <summary>
        /// Differs from Empty only by its name, so all CanModify properties are false.
        /// </summary>
        public static PrinterCapabilities Error = new PrinterCapabilities
        {
            Name = "Error"
        };

        /// <summary>
        /// Capabilities of a panel whose printer is not queried (Ricoh).
        /// </summary>
        public static PrinterCapabilities Simple = new PrinterCapabilities
        {
            Name = "Simple"
        };
        /// <summary>
        /// Enables override, color and copies, with all sides, Monochrome and eleven finishing
        /// values, so every CanModify property is true. Trim and Bale have no case in the finishing
        /// ToIpp, so they are sent as "3".
        /// </summary>
        public static PrinterCapabilities Localhost = new PrinterCapabilities
        {
            SupportsPdlOverride = true,
            IsColor = true,
            SupportsCopies = true,
            SideOptions = new List<SidesOption>
            {
                SidesOption.OneSided,
                SidesOption.TwoSidedLongEdge,
                SidesOption.TwoSidedShortEdge
            },
            ColorOptions = new List<ColorOption> {ColorOption.Monochrome},
            FinishingOptions = new List<FinishingOption>
            {
                FinishingOption.None,
                FinishingOption.Punch,
                FinishingOption.Staple,
                FinishingOption.EdgeStitch,
                FinishingOption.SaddleStitch,
                FinishingOption.Cover,
                FinishingOption.Bind,
                FinishingOption.Fold,
                FinishingOption.Trim,
                FinishingOption.Bale,
                FinishingOption.BookletMaker
            }
        };
    }
}
