using System;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    /// <summary>
    /// Repository of entities that are switched off instead of removed.
    /// </summary>
    public interface IActiveRepository<T> where T : IActiveEntity
    {
        IQueryable<T> All(bool active = true, params Expression<Func<T, IBaseEntity>>[] includes);

        T Get(long id, bool active = true);

        void Update(T entity);

        void Delete(T entity);
    }
}
