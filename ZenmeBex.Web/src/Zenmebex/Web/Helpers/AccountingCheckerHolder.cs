/*
 * Keeps one AccountingChecker per device id in a static cache shared by all callers. A new checker
 * is created and stored when none exists or the cached one is no longer Running, and the lock
 * makes this lookup and replacement a single step.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers
{
    public class AccountingCheckerHolder
    {
        private static readonly IDictionary<long, AccountingChecker> Cache = new Dictionary<long, AccountingChecker>();
        private static readonly object CacheLock = new object();

        public static AccountingChecker GetChecker(Device device)
        {
            AccountingChecker checker;
            lock (CacheLock)
            if (!Cache.ContainsKey(device.Id) || !Cache[device.Id].Running)
            {
                checker = new AccountingChecker(device);
                Cache[device.Id] = checker;
            }
            else
            {
                checker = Cache[device.Id];
            }

            return checker;
        }
    }
}
