/*
 * Resolves users from sets of credentials and assigns card credentials, using the configured card
 * conversion so that stored and presented card numbers are compared in the same form.
 */
using System.Collections.Generic;
using System.Linq;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Conversion;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IUserRepository _userRepository;
        private readonly ICredentialRepository _credentialRepository;
        private readonly Config _config;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public AuthenticationService(IUserRepository userRepository, ICredentialRepository credentialRepository,
            Config config)
        {
            _userRepository = userRepository;
            _credentialRepository = credentialRepository;
            _config = config;
        }

        public User Login(long id)
        {
            return _userRepository.Get(id, 0);
        }

        public User Login(IList<Credential> credentials)
        {
            User user = null;
            var foundCount = 0;
            long userId = 0;
            // Only the first card credential is converted, and its Value is overwritten in the
            // caller's list.
            if (!string.IsNullOrEmpty(_config.Authentication.CardConversion))
            {
                var cardCredential = credentials.FirstOrDefault(e => e.Type == CredentialType.Card);
                if (cardCredential != null)
                    cardCredential.Value = ConvertCardNumber(cardCredential.Value);
            }
            // The first match fixes userId, after which Find searches only that user's
            // credentials. With a card matching user 7 and a PIN belonging to someone else, the
            // PIN lookup fails, foundCount ends at 1 against a Count of 2, and null is returned.
            foreach (var credential in credentials)
            {
                var found = _credentialRepository.Find(userId, credential.Type, credential.Value);
                if (found != null)
                {
                    foundCount++;
                    user = found.User;
                    if (userId == 0)
                        userId = found.User.Id;
                }
            }
            // Every credential must match; an empty list also yields null because user is never
            // set.
            if (foundCount != credentials.Count)
                return null;
            return user;
        }

        private string ConvertCardNumber(string value)
        {
            return ConversionBuilder.Get(_config.Authentication.CardConversion).Convert(value);
        }

        public User Login(params Credential[] credentials)
        {
            return Login(credentials.ToList());
        }

        public void AssignCard(User user, string cardNumber)
        {
            // Converting here as Login does keeps assigned cards matchable by later card logins.
            if (!string.IsNullOrEmpty(_config.Authentication.CardConversion))
                cardNumber = ConvertCardNumber(cardNumber);
            // The new credential is stored through the credential repository before the assignment
            // is logged.
            var credential = new Credential(user, CredentialType.Card, cardNumber);
            _credentialRepository.Update(credential);
            _log.Info("A card was assigned to user {0}", user.UserName);
        }

        public IUserRepository UserRepo()
        {
            return _userRepository;
        }
    }
}
