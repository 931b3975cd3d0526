// Stand-in for ABBYY FineReader Engine: the engine loader. FineReader Engine is not installed here, so
// no licence is activated and the engine does not load.
using System.Runtime.InteropServices;

namespace FREngine
{
    public static class EngineLoader
    {
        /// <summary>
        /// The licences activated on this machine: none.
        /// </summary>
        public static ILicense[] GetActivatedLicenses()
        {
            return new ILicense[0];
        }

        /// <summary>
        /// Loads the engine under the activated licence with this serial number; there is none, so
        /// it throws.
        /// </summary>
        public static IEngine Load(string serialNumber)
        {
            throw new COMException(string.Format("No activated FineReader Engine licence with serial number '{0}'.", serialNumber));
        }
    }
}
