/*
 * Adapts the OpenAPI device layer by supplying a fixed solution key; the constructor only forwards
 * its arguments to the base.
 */
using System.Web;
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.DeviceLayer
{
    public class KonicaMinoltaLayer : OpenApiDeviceLayer
    {
        protected const string Key =
            "YOUR_OPENAPI_SOLUTION_KEY";
        public KonicaMinoltaLayer(ZenmeBex.Contracts.Entities.Device device, string iconsPath) : base(device, iconsPath)
        {
        }

        /// <summary>
        /// Returns the class constant, so every instance reports the same key.
        /// </summary>
        protected override string SolutionKey()
        {
            return Key;
        }
    }
}
