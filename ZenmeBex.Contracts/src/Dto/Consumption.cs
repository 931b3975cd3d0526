/*
 * Copies the impression counts and the price out of an Accounting record; the parameterless
 * constructor and Empty give all zeros.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// Impressions and price of a user's printing, as the rules compare them.
    /// </summary>
    public class Consumption
    {
        public decimal Bw { get; set; }

        public decimal Reduced { get; set; }

        public decimal Color { get; set; }

        public decimal Price { get; set; }

        public Consumption()
        {
        }

        public Consumption(Accounting accounting)
        {
            Bw = accounting.BlackwhiteImpression;
            Reduced = accounting.ReducedColourImpression;
            Color = accounting.StandardColourImpression;
            Price = accounting.Price;
        }

        /// <summary>
        /// Returns a new instance on each read, so a caller may change it without affecting any
        /// other caller.
        /// </summary>
        public static Consumption Empty => new Consumption();
    }
}
