using OXPd.Common;

namespace ZenmeBex.Web.DeviceLayer
{
    /// <summary>
    /// The callback addresses an HP model family registers on the device (Enterprise: the WCF /hp*
    /// services; Professional: /api/hp).
    /// </summary>
    public interface HpModel
    {
        WebResourceWithTimeout GetAuthenticationAgent();
        WebResourceWithTimeout GetAuthorizationAgent();
        WebResourceWithTimeout GetCardAgent();
        WebResourceWithTimeoutAndRetry GetStatisticsAgent();

        WebResource GetZenmeBexApplication();
        WebResource GetLoginPrompt();
    }
}
