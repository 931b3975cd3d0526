/*
 * Holds a queued print job: its title, data file, owner, arrival time, page description language,
 * state, the cluster node it came from and its queue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ZenmeBex.Contracts.Enums;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts.Entities
{
	public class Job : IBaseEntity
	{
		#region Properties

		public Int64 Id { get; set; }
		public String Title { get; set; }
		public String DataFile { get; set; }
		public User Owner { get; set; }
		public DateTime Received { get; set; }
		public Pdl Pdl { get; set; }
		public JobState State { get; set; }
        public ClusterNode Source { get; set; }
        public Destination Queue { get; set; }

		#endregion

		/// <summary>
		/// Placeholder whose Owner is User.Empty; Copy.Empty uses it as its Job.
		/// </summary>
		public static Job Empty = new Job{
            Owner = User.Empty
        };

        public Project Project { get; set; }
    }
}
