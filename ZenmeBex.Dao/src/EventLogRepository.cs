using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace ZenmeBex.Dao
{
    /// <summary>
    /// Property names use underscores, matching the database size and name columns this holder
    /// maps.
    /// </summary>
    public class CSpaceUsed
    {
        public string database_size { get; set; }
        public string database_name { get; set; }
    }

    /// <summary>
    /// EventLogRepository repository for event log entities.
    /// </summary>
    public class EventLogRepository : BaseRepository<EventLog>, IEventLogRepository
    {
        /// <summary>
        /// Constructor of the EventLogRepository.
        /// Enables defere loading to get the navigation properties more easily to write the filter functions.
        /// </summary>
        /// <param name="context">Context to use</param>
        public EventLogRepository(ZenmeBexDbContext context) : base(context, true) { }

        /// <summary>
        /// Delete method, to delete event logs via their value
        /// </summary>
        /// <param name="value">String containing the event value to delete</param>
        public void Delete(String value)
        {
            // The filter compares for equality only, so every entry with this value is removed; no
            // match still calls SaveChanges with nothing to delete.
            foreach (EventLog u in All().Where(e => e.Value == value))
            {
                Context.Set<EventLog>().Remove(u);
            }
            // One SaveChanges covers all the removals, so they are written together after the
            // loop.
            Context.SaveChanges();
        }

        /// <summary>
        /// Update method to take care of the special update behaviour for relations.
        /// </summary>
        /// <param name="item">Event log to update</param>
        public override void Update(EventLog item)
        {
            // Related device, user and node are attached before the base update, so the context
            // treats them as existing rows and does not insert them again with the event.
            if (item.Device != null)
            {
                Context.Devices.Attach(item.Device);
            }
            if (item.User != null)
            {
                Context.Users.Attach(item.User);
            }
            if (item.Node != null)
            {
                Context.ClusterNodes.Attach(item.Node);
            }

            base.Update(item);
        }
    }
}
