/*
 * Gives repositories of IActiveEntity types a soft delete: Delete clears Active and saves through
 * Update. The default All and Get hide inactive rows unless active is passed as false.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public abstract class ActiveRepository<TEntity> : BaseRepository<TEntity> where TEntity
        : class, IActiveEntity
    {
        protected ActiveRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public virtual IQueryable<TEntity> All(bool active = true,
            params Expression<Func<TEntity, IBaseEntity>>[] includes)
        {
            IQueryable<TEntity> queryable = Context.Set<TEntity>();
            queryable = includes.Aggregate(queryable, (current, include) => current.Include(include));
            if (active)
                queryable = queryable.Where(e => e.Active);
            return queryable;
        }

        public virtual TEntity Get(long id, bool active = true)
        {
            var item = Context.Set<TEntity>().Find(id);
            // Find can return an inactive row, which is reported as null only when active is true,
            // so Get(id, false) still reaches soft-deleted items.
            if (item == null || (!item.Active && active))
                return null;
            return item;
        }

        public virtual void Delete(TEntity item)
        {
            item.Active = false;
            Update(item);
        }
    }
}
