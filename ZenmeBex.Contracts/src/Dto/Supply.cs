using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// Marker supply of a device (a row of the Printer-MIB prtMarkerSuppliesTable).
    /// </summary>
    public class Supply
    {
        public string Name { get; set; }

        public SupplyType Type { get; set; }

        public CmykColor Color { get; set; }

        /// <summary>Negative values are the MIB's "other", "unknown" and "some remaining".</summary>
        public int Capacity { get; set; }

        public int Current { get; set; }

        /// <summary>Percent of the capacity left; 0 when the level is not known.</summary>
        public int Available
        {
            get { return Capacity > 0 && Current >= 0 ? Current * 100 / Capacity : 0; }
        }

        /// <summary>The notification threshold a supply is checked against.</summary>
        public string ToFilter()
        {
            switch (Type)
            {
                case SupplyType.Toner:
                    return "Toner";
                case SupplyType.Ink:
                case SupplyType.InkCartridge:
                    return "Cartridge";
                default:
                    return "OtherSupply";
            }
        }
    }
}
