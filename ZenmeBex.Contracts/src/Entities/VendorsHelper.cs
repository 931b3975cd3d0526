namespace ZenmeBex.Contracts.Entities
{
    public static class VendorsHelper
    {
        /// <summary>
        /// Devices whose panel runs the ZenmeBex application; plain network and local printers and
        /// Fiery controllers have none.
        /// </summary>
        public static bool HasEmbeddedTerminal(Vendors vendor)
        {
            return vendor != Vendors.NetworkDevice && vendor != Vendors.LocalDevice && vendor != Vendors.Fiery;
        }

        /// <summary>
        /// Vendors whose device keeps no accounting the server reads: their prints are counted by
        /// analysing the job (plain network and local printers, and Lexmark, whose IPP copies the
        /// IPP checker estimates too).
        /// </summary>
        public static bool AllowOfflineAccounting(Vendors vendor)
        {
            return vendor == Vendors.NetworkDevice || vendor == Vendors.LocalDevice || vendor == Vendors.Lexmark;
        }
    }
}
