using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ZenmeBex.Contracts.Enums;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts.Entities
{
	#region System department entity class
	/// <summary>
	/// System department entity class
	/// </summary>
	public class Department : IActiveEntity, IBaseEntity
	{
		#region Properties
		/// <summary>
		/// Identifier
		/// </summary>
		public Int64 Id { get; set; }
		/// <summary>
		/// Title
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// Whether this entity is active
		/// </summary>
		public Boolean Active { get; set; }
		#endregion
		#region Navigation Properties

        /// <summary>
        /// Used for metadata creation
        /// </summary>
        public ICollection<ScanFlow> ScanFlows { get; set; }
        public virtual ICollection<Group> Groups { get; set; }
		#endregion

		/// <summary>
		/// New departments start active.
		/// </summary>
		public Department()
		{
			Active = true;
		}

		/// <summary>
		/// The id is passed as an int and widened to the 64-bit Id.
		/// </summary>
		public Department(int id, string title)
			: this()
		{
			Id = id;
			Title = title;
		}

		/// <summary>
		/// Placeholder with id 0 and title "-". It is a shared mutable static instance.
		/// </summary>
		public static Department Empty = new Department(0, "-");
	}
	#endregion
}
