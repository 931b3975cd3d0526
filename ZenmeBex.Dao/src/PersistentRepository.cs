/*
 * Soft-delete base for entities with a DeletedAt timestamp: All and Get filter by a display mode
 * where 0 means live rows (no DeletedAt, or one still in the future), 1 means rows deleted before
 * now, and any other value applies no filter. Delete stamps DeletedAt with the current time and
 * saves through Update.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public abstract class PersistentRepository<TEntity> : BaseRepository<TEntity>
        where TEntity : class, IPersistentEntity
    {
        protected PersistentRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public virtual IQueryable<TEntity> All(int display = 0, params Expression<Func<TEntity, IBaseEntity>>[] includes)
        {
            IQueryable<TEntity> queryable = Context.Set<TEntity>();
            queryable = includes.Aggregate(queryable, (current, include) => current.Include(include));
            switch (display)
            {
                case 0:
                    queryable = queryable.Where(e => e.DeletedAt == null || e.DeletedAt > DateTime.Now);
                    break;
                case 1:
                    queryable = queryable.Where(e => e.DeletedAt != null && e.DeletedAt < DateTime.Now);
                    break;
            }
            return queryable;
        }

        public virtual TEntity Get(long id, int display = 0)
        {
            // Find is a key lookup that can be answered from entities the context already tracks;
            // the display filter is then checked in memory, giving null when the row exists but is
            // in the other state.
            TEntity item = Context.Set<TEntity>().Find(id);
            if (item == null)
            {
                return null;
            }
            if (display == 0 && item.DeletedAt != null && item.DeletedAt < DateTime.Now)
            {
                item = null;
            }
            if (display == 1 && (item.DeletedAt == null || item.DeletedAt > DateTime.Now))
            {
                item = null;
            }
            return item;
        }

        public virtual void Delete(TEntity item)
        {
            item.DeletedAt = new DateTime?(DateTime.Now);
            Update(item);
        }
    }
}
