/*
 * Job data access on top of BaseRepository: queries start from All, which eagerly loads each job's
 * Owner and Source, and Available narrows that to jobs whose source node acted in the last ten
 * minutes, or is a server when asked. Get by user and state builds on Available, Update attaches
 * the source node before the base update, and Delete is a state change routed through Update.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using System.Linq;
using System;
using System.Linq.Expressions;
using ClusterNodeType = ZenmeBex.Contracts.Enums.NodeType;

namespace ZenmeBex.Dao
{
    public class JobRepository : BaseRepository<Job>, IJobRepository
    {
        public JobRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// With autoSave false, Update and Delete leave saving to the caller.
        /// </summary>
        public JobRepository(ZenmeBexDbContext context, bool autoSave) : base(context, autoSave)
        {
        }

        public override Job Get(long id)
        {
            // Goes through All rather than a key lookup so Owner and Source come loaded; returns
            // null when no job has the id.
            return All().SingleOrDefault(e => e.Id == id);
        }

        public override IQueryable<Job> All(params Expression<Func<Job, IBaseEntity>>[] includes)
        {
            return base.All(AddToIncludes(includes, e => e.Owner, e => e.Source));
        }

        public IQueryable<Job> Available(bool allFromServers)
        {
            // Local clock; a source node whose LastAction was eleven minutes ago falls out unless
            // the server case applies.
            DateTime timeoutTime = DateTime.Now.AddMinutes(-10);

            var allJobs = All();
            if (allFromServers)
            {
                allJobs = allJobs.Where(e => e.Source.LastAction >= timeoutTime || e.Source.Type == ClusterNodeType.Server);
            }
            else
            {
                allJobs = allJobs.Where(e => e.Source.LastAction >= timeoutTime);
            }
            return allJobs;
        }

        public IQueryable<Job> Get(bool allFromServers, User user, JobState state=JobState.Waiting)
        {
            var availableFromClusterNodes = Available(allFromServers).Where(e => e.Owner.Id == user.Id);
            // Asking for Printed also returns ARCHIVED jobs. Every other state matches exactly.
            availableFromClusterNodes = state == JobState.Printed
                ? availableFromClusterNodes.Where(job => job.State == state || job.State == JobState.ARCHIVED)
                : availableFromClusterNodes.Where(job => job.State == state);

            return availableFromClusterNodes;
        }

        public override void Update(Job item)
        {
            if (item.Source != null)
            {
                // The source node is attached to the context first, so base.Update runs with it
                // already known there.
                Context.ClusterNodes.Attach(item.Source);
            }
            base.Update(item);
        }

        /// <summary>
        /// Soft delete: the row stays with state Deleted and is written through Update.
        /// </summary>
        public override void Delete(Job item)
        {
            item.State = JobState.Deleted;
            Update(item);
        }

        public void AnonymizeData(long userId)
        {
            // Rewrites the titles of all of the user's jobs directly in the database, without
            // touching tracked entities or calling SaveChanges.
            Context.Database.ExecuteSqlCommand("UPDATE Jobs SET Title='GDPR anonymization' WHERE Owner_Id = {0}", userId);
        }
    }
}
