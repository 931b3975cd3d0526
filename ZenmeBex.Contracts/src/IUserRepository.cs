/*
 * User contract kept apart from IBaseRepository. All and Get take a display argument that defaults
 * to 0, and GetMonthConsumption returns a user's monthly figures.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IUserRepository
    {
        IQueryable<User> All(int display = 0, params Expression<Func<User, IBaseEntity>>[] includes);

        User Get(long id, int display = 0);

        void Update(User user);

        void Delete(User user);

        Consumption GetMonthConsumption(User user);
    }
}
