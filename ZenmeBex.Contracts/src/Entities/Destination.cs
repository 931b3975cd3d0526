/*
 * Names a delivery target of a given type, with its connection string and processing mode, linked
 * to a set of groups.
 */
using ZenmeBex.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts.Entities
{
	/// <summary>
	/// System delivery entity class
	/// </summary>
	public class Destination : IBaseEntity
	{
		#region Properties

		public long Id { get; set; }
		public string Name { get; set; }
		public DestinationTypes Type { get; set; }
		public string ConnectionString { get; set; }
        public ProcessingType Processing { get; set; }

		#endregion

		public virtual ICollection<Group> Group { get; set; }

	}
}
