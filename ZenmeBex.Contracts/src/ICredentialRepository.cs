/*
 * Credential repository: finds a credential by id, type and value, and checks a set of credentials
 * for uniqueness.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface ICredentialRepository : IBaseRepository<Credential>
    {
        Credential Find(long id, CredentialType type, string value);

        void CheckUniqueness(IEnumerable<Credential> credentials);
    }
}
