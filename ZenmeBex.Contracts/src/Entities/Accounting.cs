using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Accounting information of a copy job
    /// </summary>
    /// <remarks>One accounting instance for every paper size</remarks>
    public class Accounting: IBaseEntity
    {
        #region Properties

        /// <summary>
        /// Accounting identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Paper format
        /// </summary>
        public PaperFormat Format { get; set; }

        /// <summary>
        /// Total number of sheets for this paper size
        /// </summary>
        public int Sheets { get; set; }

        /// <summary>
        /// Number of pages printed in black and white
        /// </summary>
        public int BlackwhiteImpression { get; set; }

        /// <summary>
        /// Number of pages printed in color using reduced costs
        /// </summary>
        /// <remarks>Not always present; for legacy devices this will be counted as standard color impressions</remarks>
        public int ReducedColourImpression { get; set; }

        /// <summary>
        /// Number of pages printed in color using standard costs
        /// </summary>
        public int StandardColourImpression { get; set; }

        /// <summary>
        /// Price of the copy job
        /// </summary>
        /// <remarks>This has to be calculated by the back-end and is just returned in the client</remarks>
        public decimal Price { get; set; }

        /// <summary>
        /// Parent copy
        /// </summary>
        public Copy Copy { get; set; }

        #endregion

        /// <summary>
        /// Default constructor links the accounting to the shared Copy.Empty, so ApplyPricelist can
        /// read Copy.Type without a null check until a real parent is assigned.
        /// </summary>
        public Accounting()
        {
            Copy = Copy.Empty;
        }

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        /// <param name="format"><see cref="Format"/></param>
        /// <param name="bw"><see cref="BlackwhiteImpression"/></param>
        /// <param name="sheets"><see cref="Sheets"/></param>
        public Accounting(PaperFormat format, int bw, int sheets)
            : this(format, bw, 0, 0, sheets)
        { }

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        /// <param name="format"><see cref="Format"/></param>
        /// <param name="bw"><see cref="BlackwhiteImpression"/></param>
        /// <param name="reduced"><see cref="ReducedColourImpression"/></param>
        /// <param name="color"><see cref="StandardColourImpression"/></param>
        /// <param name="sheets"><see cref="Sheets"/></param>
        public Accounting(PaperFormat format, int bw, int reduced, int color, int sheets)
            : this()
        {
            // Sheets is stored as given and is not checked against the impression counts.
            Format = format;
            BlackwhiteImpression = bw;
            ReducedColourImpression = reduced;
            StandardColourImpression = color;
            Sheets = sheets;
        }

        /// <summary>
        /// Sets the impressions values
        /// </summary>
        /// <param name="bw"><see cref="BlackwhiteImpression"/></param>
        /// <param name="standard"><see cref="StandardColourImpression"/></param>
        public void SetImpressions(int bw, int standard)
        {
            // Devices that do not report reduced colour count all colour pages as standard colour,
            // so the reduced count is zeroed here.
            SetImpressions(bw, 0, standard);
        }

        /// <summary>
        /// Sets the impressions values
        /// </summary>
        /// <param name="bw"><see cref="BlackwhiteImpression"/></param>
        /// <param name="reduced"><see cref="ReducedColourImpression"/></param>
        /// <param name="standard"><see cref="StandardColourImpression"/></param>
        public void SetImpressions(int bw, int reduced, int standard)
        {
            BlackwhiteImpression = bw;
            ReducedColourImpression = reduced;
            StandardColourImpression = standard;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance
        /// </summary>
        /// <param name="obj">The object</param>
        /// <returns>True when both objects are an instance of <see cref="Accounting"/> with the same properties</returns>
        public override bool Equals(object obj)
        {
            var result = false;
            var other = obj as Accounting;
            if (other != null)
            {
                var acc = other;
                // Price and Id are left out of the comparison, so two rows with equal counts but
                // different prices are equal.
                result =    acc.Format == Format && acc.Sheets == Sheets &&
                            acc.BlackwhiteImpression == BlackwhiteImpression 
                            && acc.ReducedColourImpression == ReducedColourImpression
                            && acc.StandardColourImpression == StandardColourImpression;
            }
            return result;
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>The paper format value</returns>
        public override int GetHashCode()
        {
            // The hash uses only the format, which keeps it consistent with Equals because equal
            // instances always share a format.
            return (int) Format;
        }

        /// <summary>
        /// Applies (updates) the specified price list
        /// </summary>
        /// <param name="pricelist">Price list</param>
        public void ApplyPricelist(PriceList pricelist)
        {
            // Only the first price row for this format is used; a missing row gives a price of
            // zero instead of an error.
            var row = pricelist.Prices.FirstOrDefault(e => e.Format == Format);
            // Scan jobs are charged per sheet only. Other jobs pay per sheet plus per impression,
            // e.g. 10 sheets at 0.05 and 15 black and white pages at 0.02 give 0.80.
            Price = row != null 
                ? (Copy.Type == JobType.Scan 
                    ? row.Scan * Sheets 
                    : row.Paper*Sheets + row.BlackwhiteImpression*BlackwhiteImpression
                        + row.ReducedColourImpression*ReducedColourImpression
                        + row.StandardColourImpression * StandardColourImpression)
                : 0M;
        }
    }
}
