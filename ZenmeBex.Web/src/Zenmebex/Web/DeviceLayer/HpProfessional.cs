/*
 * Supplies the HP Professional endpoints, where all four agents (authentication, authorization,
 * card and statistics) share the single HTTPS address {binding}/api/hp. They differ only in the
 * device property that sets their timeout, which defaults to 10. The application page and the
 * login page are fixed mfp pages.
 */
using ZenmeBex.Contracts.Entities;
using OXPd.Common;

namespace ZenmeBex.Web.DeviceLayer
{
    public class HpProfessional : BaseHpModel
    {
        public HpProfessional(Device device)
            : base(device)
        {
        }

        public override WebResourceWithTimeout GetAuthenticationAgent()
        {
            // Each agent's timeout comes from its own device property ("authnTimeout" here) and is
            // used for both the connection timeout and the response timeout.
            var timeout = (ushort)_device.GetProperty("authnTimeout", 10);
            return new WebResourceWithTimeout
            {
                binding = Binding.BASIC_HTTPS,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                uri = string.Format("{0}/api/hp", _binding)
            };
        }

        public override WebResourceWithTimeout GetAuthorizationAgent()
        {
            var timeout = (ushort)_device.GetProperty("authzTimeout", 10);
            return new WebResourceWithTimeout
            {
                binding = Binding.BASIC_HTTPS,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                uri = string.Format("{0}/api/hp", _binding)
            };
        }

        public override WebResourceWithTimeout GetCardAgent()
        {
            var timeout = (ushort)_device.GetProperty("cardTimeout", 10);
            return new WebResourceWithTimeout
            {
                binding = Binding.BASIC_HTTPS,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                uri = string.Format("{0}/api/hp", _binding)
            };
        }

        public override WebResourceWithTimeoutAndRetry GetStatisticsAgent()
        {
            // Besides its timeout, the statistics agent retries every 30 and allows at most 5
            // consecutive retries.
            var timeout = (ushort)_device.GetProperty("statTimeout", 10);
            return new WebResourceWithTimeoutAndRetry
            {
                binding = Binding.BASIC_HTTPS,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                retryInterval = 30,
                maxConsecutiveRetries = 5,
                uri = string.Format("{0}/api/hp", _binding)
            };
        }

        public override WebResource GetZenmeBexApplication()
        {
            return new WebResource
            {
                binding = Binding.BASIC_HTTPS,
                uri = string.Format("{0}/mfp/Simple/?language={{$lang}}", _binding),
            };
        }

        public override WebResource GetLoginPrompt()
        {
            return new WebResource
            {
                binding = Binding.BASIC_HTTPS,
                uri = string.Format("{0}/mfp/Authentication/hp?language={{$lang}}", _binding),
            };
        }
    }
}
