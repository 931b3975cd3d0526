/*
 * Generic repository contract: a queryable All with include expressions, lookup by long id, and
 * update and delete of a single entity.
 */
using System;
using System.Linq.Expressions;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IBaseRepository<T>
    {
        /// <summary>
        /// The result is an IQueryable, so filters added by callers are composed before the query
        /// runs.
        /// </summary>
        System.Linq.IQueryable<T> All(params Expression<Func<T, IBaseEntity>>[] include);

        T Get(long id);

        void Update(T entity);

        void Delete(T entity);
    }
}
