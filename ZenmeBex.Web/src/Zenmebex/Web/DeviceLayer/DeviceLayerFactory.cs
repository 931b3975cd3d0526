/*
 * Picks the device layer for a Device by its vendor. Unlicensed devices and vendors with no case
 * get a NullLayer.
 */
using System.Web.UI.WebControls;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.DeviceLayer
{
    public class DeviceLayerFactory
    {
        internal static IDeviceLayer Get(Device device, string path)
        {
            // The licence check comes before the vendor switch, so an unlicensed device never
            // reaches a vendor layer.
            if (!device.IsLicensed())
            {
                return new NullLayer();
            }

            switch (device.Vendor)
            {
                case Vendors.KM:
                    // These two vendor cases receive the base path plus a kmicons subfolder; the
                    // path-taking cases further down get the base path unchanged.
                    return new KonicaMinoltaLayer(device, System.IO.Path.Combine(path, "kmicons"));

                case Vendors.Develop:
                    return new DevelopLayer(device, System.IO.Path.Combine(path, "kmicons"));

                case Vendors.Xerox:
                    return new XeroxLayer(device);

                case Vendors.HewlettPackard:
                // Two vendor values fall through to the same layer class.
                case Vendors.Oce:
                    return new HewlettPackardLayer(device, path);

                case Vendors.Lexmark:
                    return new LexmarkLayer(device, path);

                case Vendors.Epson:
                    return new EpsonLayer(device);
                
                case Vendors.Ricoh:
                    return new RicohLayer(device);

                case Vendors.Canon:
                    return new CanonLayer(device);

                case Vendors.Kyocera:
                    return new KyoceraLayer(device);
            }
            // Reached by any vendor value the switch does not list.
            return new NullLayer();
        }
    }
}
