/*
 * Creates a random numeric PIN credential for a user that no other credential shares, stores it
 * and returns its text. GeneratePin draws values from a cryptographic generator through
 * NextSecure. It repeats the draw until the repository's uniqueness check passes.
 */
using System;
using System.Security.Cryptography;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Helpers
{
    public static class PinGenerator
    {
        public static string GeneratePin(User user, ICredentialRepository credRepo, int length = 6)
        {
            // The default six digits give 1,000,000 values, 000000 to 999999. "D6" keeps the leading
            // zeros.
            var max = (int)Math.Pow(10, length);
            using (var rnd = RandomNumberGenerator.Create())
            {
                Credential credential = null;
                var repeat = true;
                while (repeat)
                {
                    var value = NextSecure(rnd, max);
                    credential = new Credential(user, CredentialType.PIN, value.ToString($"D{length}"));
                    try
                    {
                        // A clash is signalled by NotUniqueException, and the empty catch turns it
                        // into another draw; the loop has no attempt limit.
                        credRepo.CheckUniqueness(new[] { credential });
                        repeat = false;
                        credRepo.Update(credential);
                        NLog.LogManager.GetCurrentClassLogger().Info("Adding PIN to user {0}.", user.UserName);
                    }
                    catch (NotUniqueException)
                    {
                    }
                }
                return credential.Value;
            }
        }

        private static int NextSecure(RandomNumberGenerator rnd, int max)
        {
            var bytes = new byte[4];
            // limit is the largest multiple of max that fits in 2^32; for max 1,000,000 it is
            // 4,294,000,000. Draws at or above it are thrown away, so every remainder is equally
            // likely.
            var limit = (1UL << 32) / (ulong)max * (ulong)max;
            ulong number;
            do
            {
                rnd.GetBytes(bytes);
                number = BitConverter.ToUInt32(bytes, 0);
            }
            while (number >= limit);
            return (int)(number % (ulong)max);
        }
    }
}
