/*
 * Receives scan job events from a device as a WCF callback service and traces the result code and
 * each event code. It then records on the AuthHelper entry for serverContextId whether the device
 * is busy, which is true exactly when the result code is OK.
 */
using ZenmeBex.Web.Helpers;
using NLog;
using OXPd.Service.Scan;

namespace ZenmeBex.Web.hp
{
    using System.ServiceModel;
    using System.ServiceModel.Activation;

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any, ValidateMustUnderstand = true)]
    public class ScanAgent: IScanServiceCallback
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public void ScanJobEvent(ScanJobEventData data)
        {
            _log.Trace("Changing state on device {0} to: {1}", data.serverContextId, data.status.resultCode);
            foreach (var code in data.eventCodesWithTimestamps)
            {
                _log.Trace("new event: {0}", code.eventCode);
            }
            var helper = AuthHelper.Get(data.serverContextId);
            helper.IsDeviceBusy = data.status.resultCode == ResultCode.OK;
        }
    }
}
