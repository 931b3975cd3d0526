/*
 * Records a scan stored for a user: file path, device and flow names, when it was performed, and
 * an optional download time.
 */
using System;

namespace ZenmeBex.Contracts.Entities
{
    public class Scan2ZenmeBex : IBaseEntity
    {
		#region Properties

        public Int64 Id { get; set; }
        public User User { get; set; }
        public string Path { get; set; }
        public string Device { get; set; }
        public string Flow { get; set; }
        public DateTime Performed { get; set; }
        public DateTime? Downloaded { get; set; }
        public ClusterNode Source { get; set; }

		#endregion

        public Scan2ZenmeBex()
        {
            // Performed defaults to the local creation time.
            Performed = DateTime.Now;
        }
    }
}
