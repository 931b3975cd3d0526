// Stand-in for Rhino.Licensing: the licence (subscription) server, which always refuses.
namespace Rhino.Licensing
{
    /// <summary>
    /// The licence server that renews subscription licences cannot be reached from here: every
    /// request is refused and nothing is sent anywhere.
    /// </summary>
    internal static class SubscriptionServer
    {
        /// <summary>
        /// Asks the server at the endpoint for a renewed licence; the answer is always "no new
        /// licence" (null).
        /// </summary>
        public static string RequestNewLicense(string endpoint, string currentLicense)
        {
            return null;
        }
    }
}
