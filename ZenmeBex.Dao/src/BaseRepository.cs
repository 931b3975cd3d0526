using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao {
	public abstract class BaseRepository<TEntity> where TEntity : class, IBaseEntity {
		protected readonly ZenmeBexDbContext Context;

		/// <summary>
		/// Whether Update and Delete save at once; without it the caller saves the context.
		/// </summary>
		protected readonly bool AutoSave = true;

		public BaseRepository(ZenmeBexDbContext context) {
			Context = context;
		}

		public BaseRepository(ZenmeBexDbContext context, bool autoSave) : this(context) {
			AutoSave = autoSave;
		}

		public virtual IQueryable<TEntity> All(params Expression<Func<TEntity, IBaseEntity>>[] includes) {
			IQueryable<TEntity> queryable = Context.Set<TEntity>();
			return includes.Aggregate(queryable, (current, include) => current.Include(include));
		}

		/// <summary>
		/// Returns a new array; the caller's include array is left unchanged.
		/// </summary>
		protected Expression<Func<TEntity, IBaseEntity>>[] AddToIncludes(
			Expression<Func<TEntity, IBaseEntity>>[] includes,
			params Expression<Func<TEntity, IBaseEntity>>[] newIncludes) {
			var controlIncludes = includes.ToList();
			controlIncludes.AddRange(newIncludes);
			return controlIncludes.ToArray();
		}

		public virtual TEntity Get(long id) {
			return Context.Set<TEntity>().Find(id);
		}

		/// <summary>
		/// Inserts when no row with the Id exists, otherwise marks the item modified. Either way it
		/// saves at once when AutoSave is on.
		/// </summary>
		public virtual void Update(TEntity item) {
			var stored = Get(item.Id);
			if (stored != null && !ReferenceEquals(stored, item))
				Context.Entry(stored).CurrentValues.SetValues(item);
			if (stored != null)
				Context.Entry(stored).State = EntityState.Modified;
			else
				Context.Set<TEntity>().Add(item);
			if (AutoSave)
				Context.SaveChanges();
		}

		public virtual void Delete(TEntity item) {
			try {
				Context.Set<TEntity>().Remove(item);
				if (AutoSave)
					Context.SaveChanges();
			} catch (DbUpdateException e) {
				// Resets the entity so that the failed removal does not stay pending and repeat on
				// the next SaveChanges.
				Context.Entry(item).State = EntityState.Unchanged;
				throw e;
			}
		}
	}
}
