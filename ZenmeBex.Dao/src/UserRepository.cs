/*
 * Persists users and sums one user's accounted impressions and price for the current calendar
 * month.
 */
using System;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class UserRepository : PersistentRepository<User>, IUserRepository
    {
        public UserRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Impressions and price of the user's copies finished since the first day of this month.
        /// </summary>
        public Consumption GetMonthConsumption(User user)
        {
            // Uses the server's local clock; on 17 March the window starts at 1 March 00:00, and
            // copies finished before that are left out.
            var now = DateTime.Now;
            var from = new DateTime(now.Year, now.Month, 1);
            // The rows are loaded first and then summed in memory, so a user with no copies this
            // month gets zeros rather than an error.
            var accountings = Context.Set<Accounting>()
                .Where(e => e.Copy.User.Id == user.Id && e.Copy.Finished >= from)
                .ToList();
            return new Consumption
            {
                Bw = accountings.Sum(e => e.BlackwhiteImpression),
                Reduced = accountings.Sum(e => e.ReducedColourImpression),
                Color = accountings.Sum(e => e.StandardColourImpression),
                Price = accountings.Sum(e => e.Price)
            };
        }
    }
}
