/*
 * Describes a disposable user source that connects, loads users and names each one.
 */
using System;
using System.Collections.Generic;

using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.UserImport {
    public interface IImportSource : IDisposable {
        void Connect();
        List<ImportedUser> LoadUsers();
        /// <summary>
        /// Returns a predicate on credentials, not a filtered list.
        /// </summary>
        Func<Credential, Boolean> Filter();
        String Identifier(ImportedUser user);

        Boolean SupportDelete { get; }
        Boolean ImportIncompleteUsers { get; }
    }
}
