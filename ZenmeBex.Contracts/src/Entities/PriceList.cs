using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenmeBex.Contracts.Entities
{
	/// <summary>
	/// System price list entity class
	/// </summary>
	public class PriceList : IBaseEntity
	{
		#region Properties
		/// <summary>
		/// Identifier
		/// </summary>
		public Int64 Id { get; set; }
		/// <summary>
		/// Title
		/// </summary>
		public String Name { get; set; }
		/// <summary>
		/// Configuration are serialized prices
		/// </summary>
		private string _configuration;
		/// <summary>
		/// Configuration and Prices stay in sync: setting either one rebuilds the other. Null or
		/// empty values are ignored, so the previous value is kept.
		/// </summary>
		public String Configuration
		{
			get { return _configuration; }
			set {
				if (!string.IsNullOrEmpty(value))
				{
					_configuration = value;
					_prices = JsonConvert.DeserializeObject<List<PriceItem>>(_configuration);
				}
			}
		}

		private IList<PriceItem> _prices = new List<PriceItem>();
		public IList<PriceItem> Prices
		{
			get { return _prices; }
			set {
				// Null or empty lists are ignored, so the prices can never be cleared through this
				// setter.
				if (value != null && value.Count > 0)
				{
					_prices = value;
					_configuration = JsonConvert.SerializeObject(_prices);
				}
			} 
		}
		#endregion
		#region Fields
		/// <summary>
		/// Default price list with no prices, so ApplyPricelist gives a price of zero.
		/// </summary>
		public static PriceList Empty = new PriceList {
			Name = "Default"
		};
		#endregion
	}

	/// <summary>
	/// It is a simple class to store prices in a serialized format
	/// </summary>
	public class PriceItem
	{
		/// <summary>
		/// Price per unit for one paper format. Scan is charged per sheet.
		/// </summary>
		public Enums.PaperFormat Format { get; set; }
        public decimal Paper { get; set; }
		public decimal BlackwhiteImpression { get; set; }
        public decimal ReducedColourImpression { get; set; }
		public decimal StandardColourImpression { get; set; }
		public decimal Scan { get; set; }
	}
}
