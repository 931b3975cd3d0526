/*
 * Holds one accounting entry read from JSON: a paper format with its sheet count and its
 * black-and-white, reduced-colour and standard-colour impression counts.
 */
namespace ZenmeBex.Web.Models
{
    using Contracts.Enums;

    /// <summary>
    /// Used for JSON parsing
    /// </summary>
    public class LocalAccounting
    {
        public PaperFormat Format { get; set; }

        public int Sheets { get; set; }

        public int BlackwhiteImpression { get; set; }

        public int ReducedColourImpression { get; set; }

        public int StandardColourImpression { get; set; }
    }
}
