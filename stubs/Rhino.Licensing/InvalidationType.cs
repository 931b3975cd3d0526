// Stand-in for Rhino.Licensing: why a licence that was valid stopped being so.
namespace Rhino.Licensing
{
    public enum InvalidationType
    {
        /// <summary>
        /// A subscription ran out and the licence server gave no new licence.
        /// </summary>
        CannotGetNewLicense,

        /// <summary>
        /// The licence's expiration date passed.
        /// </summary>
        TimeExpired
    }
}
