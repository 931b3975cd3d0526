using ZenmeBex.Contracts.Configuration;
using System;

namespace ZenmeBex.Service.MailboxChecker
{
    /// <summary>
    /// Interface for a class when wants to check the mail box
    /// </summary>
    internal interface IChecker : IDisposable
    {
        /// <summary>
        /// Checks this instance.
        /// </summary>
        void Check();

        /// <summary>
        /// Raised once for each stored message, before it is deleted from the server.
        /// </summary>
        event ProcessMessage Process;
    }

    /// <summary>
    /// Receives the saved .eml file path and the mailbox configuration it came from.
    /// </summary>
    public delegate void ProcessMessage(string filename, MailboxConfiguration configuration);
}
