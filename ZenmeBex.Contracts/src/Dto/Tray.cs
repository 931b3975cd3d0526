namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// Paper input of a device (a row of the Printer-MIB prtInputTable).
    /// </summary>
    public class Tray
    {
        public string Name { get; set; }

        public string Media { get; set; }

        /// <summary>Sheets; negative values are the MIB's "other", "unknown" and "at least one".</summary>
        public int Capacity { get; set; }

        public int Current { get; set; }

        /// <summary>prtInputDimUnit: 3 = ten thousandths of inches, 4 = micrometers.</summary>
        public int DimensionUnit { get; set; }

        public int DimensionX { get; set; }

        public int DimensionY { get; set; }

        /// <summary>Percent of the capacity left; 0 when the level is not known.</summary>
        public int Available
        {
            get { return Capacity > 0 && Current >= 0 ? Current * 100 / Capacity : 0; }
        }

        /// <summary>The notification threshold a tray is checked against.</summary>
        public string ToFilter()
        {
            return "Paper";
        }

        public string MediaName()
        {
            if (!string.IsNullOrEmpty(Media))
                return Media;

            switch (DimensionUnit)
            {
                case 3: return string.Format("{0:0.#}x{1:0.#} in", DimensionX / 10000.0, DimensionY / 10000.0);
                case 4: return string.Format("{0}x{1} mm", DimensionX / 1000, DimensionY / 1000);
                default: return string.Empty;
            }
        }
    }
}
