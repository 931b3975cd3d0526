/*
 * A device layer that passes its device and icons path to the base unchanged and answers
 * SolutionKey with one fixed constant.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.DeviceLayer
{
    public class DevelopLayer : OpenApiDeviceLayer
    {
        protected const string Key =
            "<SOLUTION_KEY>";

        public DevelopLayer(Device device, string iconsPath) : base(device, iconsPath)
        {
        }

        /// <summary>
        /// Returns the protected Key constant on every call.
        /// </summary>
        protected override string SolutionKey()
        {
            return Key;
        }
    }
}
