/*
 * Picks the checker class for a mailbox by its InboxType; POP3 and IMAP are supported, and any
 * other type throws NotImplementedException.
 */
using System;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Service.MailboxChecker
{
    class InboxCheckerFactory
    {
        public static IChecker Create(MailboxConfiguration config)
        {
            switch (config.InboxType)
            {
                case InboxType.Pop3:
                    return new Pop3Checker(config);
                case InboxType.Imap:
                    return new ImapChecker(config);
                default:
                    throw new NotImplementedException("Unknown inbox type");
            }
        }
    }
}
