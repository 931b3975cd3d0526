/*
 * Supplies the HP Enterprise endpoints: four agent descriptors over plain BASIC_HTTP, each with
 * its own path under the server binding, and two HTTPS pages for the main application and the
 * login prompt. Each agent reads its timeout from a device property, which defaults to 10, and
 * uses that value for both the connection timeout and the response timeout.
 */
using ZenmeBex.Contracts.Entities;
using OXPd.Common;

namespace ZenmeBex.Web.DeviceLayer
{
    public class HpEnterprise : BaseHpModel
    {
        public HpEnterprise(Device device)
            : base(device)
        {
        }

        public override WebResourceWithTimeout GetAuthenticationAgent()
        {
            // The timeout comes from the device property "authnTimeout" and is cast to ushort to
            // fit the descriptor field.
            var timeout = (ushort)_device.GetProperty("authnTimeout", 10);
            return new WebResourceWithTimeout
            {
                binding = Binding.BASIC_HTTP,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                uri = string.Format("{0}/hpAuthentication", _binding)
            };
        }

        public override WebResourceWithTimeout GetAuthorizationAgent()
        {
            var timeout = (ushort)_device.GetProperty("authzTimeout", 10);
            return new WebResourceWithTimeout
            {
                binding = Binding.BASIC_HTTP,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                uri = string.Format("{0}/hpAuthorization", _binding)
            };
        }

        public override WebResourceWithTimeout GetCardAgent()
        {
            var timeout = (ushort)_device.GetProperty("cardTimeout", 10);
            return new WebResourceWithTimeout
            {
                binding = Binding.BASIC_HTTP,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                uri = string.Format("{0}/hpCard", _binding)
            };
        }

        public override WebResourceWithTimeoutAndRetry GetStatisticsAgent()
        {
            // The statistics agent also has a retry policy: it retries every 30 and at most 5
            // times in a row.
            var timeout = (ushort)_device.GetProperty("statTimeout", 10);
            return new WebResourceWithTimeoutAndRetry
            {
                binding = Binding.BASIC_HTTP,
                connectionTimeout = timeout,
                responseTimeout = timeout,
                retryInterval = 30,
                maxConsecutiveRetries = 5,
                uri = string.Format("{0}/hpStatistic", _binding)
            };
        }

        public override WebResource GetZenmeBexApplication()
        {
            // An MFP layout maps to the mfp pages, and every other layout maps to the terminal
            // pages.
            var terminalType = _device.TerminalLayout == ZenmeBex.Contracts.Enums.TerminalLayout.MFP ? "mfp" : "terminal";
            var authentication = _device.AuthenticationMethod == AuthenticationMethods.Card ? "SingleSignOnAuthentication/Login" : string.Empty;
            // The language uses "&" because ip already opens the query string.
            var language = string.IsNullOrEmpty(_device.Language) ? string.Empty : string.Format("&language={0}", _device.Language);

            var result = new WebResource
            {
                binding = Binding.BASIC_HTTPS,
                uri = string.Format("{0}/{1}/{2}?ip={3}{4}", _binding, terminalType, authentication, _device.Ip, language),
            };
            return result;
        }

        public override WebResource GetLoginPrompt()
        {
            var terminalType = _device.TerminalLayout == ZenmeBex.Contracts.Enums.TerminalLayout.MFP ? "mfp" : "terminal";
            return new WebResource
            {
                binding = Binding.BASIC_HTTPS,
                uri = string.Format("{0}/{1}/Authentication/hp?ip={2}", _binding, terminalType, _device.Ip),
            };
        }
    }
}
