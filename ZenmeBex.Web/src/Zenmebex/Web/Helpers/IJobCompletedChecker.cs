using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// Follows the copies sent to one device until the device reports them done: Prepare before
    /// delivery, Account after it (or Remove when it failed), Finish when no more copies come.
    /// </summary>
    public interface IJobCompletedChecker
    {
        bool Running { get; set; }

        void Start();

        void Prepare(Copy copy);

        void Account(Copy copy);

        void Remove(Copy copy);

        void Finish();
    }
}
