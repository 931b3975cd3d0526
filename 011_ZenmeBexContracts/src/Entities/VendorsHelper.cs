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
    }
}
