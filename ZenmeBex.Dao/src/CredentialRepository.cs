/*
 * Looks up and stores credentials while keeping PIN, password and card values unique among users
 * who are not deleted. A user counts as deleted once DeletedAt is set and is not in the future.
 * Update and Delete stamp the owning user's UpdatedAt so that credential changes show as user
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class CredentialRepository : BaseRepository<Credential>, ICredentialRepository
    {
        public static IEnumerable<CredentialType> UniqueTypes = new List<CredentialType>
        {
            CredentialType.PIN,
            CredentialType.Password,
            CredentialType.Card
        };

        public CredentialRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public Credential Find(long id, CredentialType type, string value)
        {
            var result = All().Where(x => x.Type == type && x.Value == value && (x.User.DeletedAt == null || x.User.DeletedAt > DateTime.Now));
            // An id of zero or less searches across all users, which is how AuthenticationService
            // looks up its first credential.
            if (id > 0)
                result = result.Where(x => x.User.Id == id);
            return result.FirstOrDefault();
        }

        public override void Update(Credential item)
        {
            if (!UniqueTypes.Contains(item.Type) || IsUnique(item))
            {
                item.User.UpdatedAt = DateTime.Now;
                base.Update(item);
            }
            else
            {
                var value = item.Value;
                // Resetting a tracked credential to Unchanged keeps the rejected value out of a
                // later save on the same context.
                if (item.Id != 0)
                    Context.Entry(item).State = System.Data.Entity.EntityState.Unchanged;
                throw new NotUniqueException(item.Type.ToString(), value);
            }
        }

        public override void Delete(Credential item)
        {
            item.User.UpdatedAt = DateTime.Now;
            base.Delete(item);
        }

        public void CheckUniqueness(IEnumerable<Credential> credentials)
        {
            // Only the first clash is reported, and credentials of other types are never checked.
            Credential nonUnique = credentials.Where(e => UniqueTypes.Contains(e.Type)).FirstOrDefault(item => !IsUnique(item));
            if (nonUnique != null)
                throw new NotUniqueException(nonUnique.Type.ToString(), nonUnique.Value);
        }

        private bool IsUnique(Credential item)
        {
            return All().FirstOrDefault(e => e.Type == item.Type && e.Value == item.Value && e.Id != item.Id && (e.User.DeletedAt == null || e.User.DeletedAt > DateTime.Now)) == null;
        }
    }
}
