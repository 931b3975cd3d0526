/*
 * Queries copies with their job always included. Get also loads device and user, while GetForJob
 * and GdprList add device and accounting data and filter by job id or user id.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class CopyRepository : BaseRepository<Copy>, ICopyRepository
    {
        public CopyRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// With autoSave false, Update and Delete leave saving to the caller.
        /// </summary>
        public CopyRepository(ZenmeBexDbContext context, bool autoSave) : base(context, autoSave)
        {
        }

        public override IQueryable<Copy> All(params Expression<Func<Copy, IBaseEntity>>[] includes)
        {
            return base.All(AddToIncludes(includes, e => e.Job));
        }

        public override Copy Get(long id)
        {
            // Uses a query rather than Find so the navigation properties load with the entity; a
            // missing id returns null.
            return All().Include(e => e.Device).Include(e => e.User).FirstOrDefault(e => e.Id == id);
        }

        public IQueryable<Copy> GetForJob(Job job)
        {
            return All(e => e.Device).Include(e => e.Accountings).Where(e => e.Job.Id == job.Id);
        }

        public IQueryable<Copy> GdprList(long userId)
        {
            return All(e => e.Device).Include(e => e.Accountings).Where(e => e.User.Id == userId);
        }
    }
}
