/*
 * Exposes a UNC connect call that returns true without doing anything, and a Dispose that does
 * nothing.
 */
using System;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class UncAccess : IDisposable
    {
        public virtual bool NetUseWithCredentials(string uncPath, string user, string domain, string password)
        {
            return true;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
