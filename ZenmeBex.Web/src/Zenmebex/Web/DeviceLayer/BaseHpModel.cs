/*
 * Holds the shared state for the HP device models: the device and its server binding URL, which is
 * computed once in the constructor. Subclasses build every agent and application URI from this
 * binding.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using OXPd.Common;

namespace ZenmeBex.Web.DeviceLayer
{
    public abstract class BaseHpModel : HpModel
    {
        protected string _binding;
        protected Device _device;

        public abstract WebResourceWithTimeout GetAuthenticationAgent();
        public abstract WebResourceWithTimeout GetAuthorizationAgent();
        public abstract WebResourceWithTimeout GetCardAgent();
        public abstract WebResourceWithTimeoutAndRetry GetStatisticsAgent();

        public abstract WebResource GetZenmeBexApplication();
        public abstract WebResource GetLoginPrompt();

        public BaseHpModel(Device device)
        {
            _device = device;
            // The binding depends on PreferSsl, so changing that setting has no effect on an
            // instance that already exists.
            _binding = (_device.PreferSsl ? IISHelper.GetSslBinding(_device.Ip) : IISHelper.GetBinding(_device.Ip)).ToUrl(true);
        }
    }
}
