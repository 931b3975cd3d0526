using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    /// <summary>
    /// Finds the user that a set of credentials belongs to.
    /// </summary>
    public interface IAuthenticationService
    {
        User Login(long id);

        User Login(IList<Credential> credentials);

        User Login(params Credential[] credentials);

        void AssignCard(User user, string cardNumber);

        IUserRepository UserRepo();
    }
}
