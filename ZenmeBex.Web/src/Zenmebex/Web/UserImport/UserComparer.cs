/*
 * Reconciles a stored user with a freshly imported copy of it, changing the stored user in place
 * and returning whether anything differed. Merge compares name, surname, department, groups that
 * carry a Dn, and the deletion mark, then runs the credential checks one credential type at a
 * time. Group and credential changes go straight through their repositories, while name,
 * department and deletion changes stay on the entity for the caller to save. Credentials from
 * another source are never deleted or given a new value here, though one with a matching value may
 * be taken over by changing its Source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.UserImport {
    public class UserComparer {
        private readonly ZenmeBexDbContext _context;
        private readonly ICredentialRepository _credentialRepo;
        private readonly IGroupRepository _groupRepo;

        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public User Importing { get; set; }

        /// <summary>
        /// Written onto every credential this comparer adds, and used to pick which stored
        /// credentials it may delete or rewrite.
        /// </summary>
        private CredentialSource Source { get; set; }
        public UserComparer(ZenmeBexDbContext context, User user, ICredentialRepository credentialRepo, IGroupRepository groupRepo, CredentialSource source) {
            _context = context;
            Importing = user;
            _credentialRepo = credentialRepo;
            _groupRepo = groupRepo;
            Source = source;
        }

        /// <summary>
        /// Returns true if any field, group, deletion mark or credential changed; the entity edits
        /// are not saved here, so the caller must save original when true comes back.
        /// </summary>
        public bool Merge(User original) {
            var dirty = false;

            if (original.Name != Importing.Name || original.Surname != Importing.Surname) {
                dirty = true;
                _log.Trace("Changing user name or surname {0}", Importing.UserName);
                original.Name = Importing.Name;
                original.Surname = Importing.Surname;
            }

            if (original.Department != Importing.Department) {
                dirty = true;
                _log.Trace("Changing department of user {0}", Importing.UserName);
                // Assigned through the context's tracked entry for original, so the change tracker
                // records the new department reference.
                _context.Entry(original).Reference(e => e.Department).CurrentValue = Importing.Department;
            }

            // Groups without a Dn are never touched by the import, so groups made by hand survive
            // every sync.
            var adGroups = original.Groups.Where(e => !string.IsNullOrEmpty(e.Dn)).ToList();

            // SameGroups uses counts and default equality, but the passes below match by Dn, so
            // groups held on both sides are neither removed nor added again.
            if (!SameGroups(adGroups)) {
                dirty = true;
                var groupsToRemove = adGroups.Where(e => Importing.Groups.All(f => f.Dn != e.Dn));
                var groupsToAdd = Importing.Groups.Where(e => adGroups.All(f => f.Dn != e.Dn));

                foreach (var group in groupsToRemove) {
                    _groupRepo.Remove(group, original);
                }

                foreach (var group in groupsToAdd) {
                    _groupRepo.Insert(group, original);
                }
            }

            // A null DeletedAt makes this comparison false, so active users skip it; a deletion
            // date still in the future is also kept.
            if (original.DeletedAt < DateTime.Now) {
                _log.Debug("User {0} was marked as deleted. Making him again active.", original.UserName);

                dirty = true;
                original.DeletedAt = null;
            }

            dirty |= CheckCredentials(original);

            return dirty;
        }

        protected virtual bool SameGroups(ICollection<Group> groups) {
            return groups.Count == Importing.Groups.Count &&
                   groups.Intersect(Importing.Groups).Count() == Importing.Groups.Count;
        }

        /// <summary>
        /// Each check runs whatever the earlier ones returned, because |= on bool does not
        /// short-circuit; the result is true if any check reported a change.
        /// </summary>
        protected virtual bool CheckCredentials(User original) {
            var dirty = false;
            dirty |= CheckCredential(original, CredentialType.Card);
            dirty |= CheckMultiCredentials(original, CredentialType.Login);
            dirty |= CheckCredential(original, CredentialType.PIN, false);
            dirty |= CheckMultiCredentials(original, CredentialType.Card, false);
            dirty |= CheckCredential(original, CredentialType.QuickLogin, false);
            dirty |= CheckMultiCredentials(original, CredentialType.Email);
            dirty |= CheckCredential(original, CredentialType.PersonalNumber);
            dirty |= CheckCredential(original, CredentialType.Card);
            dirty |= CheckCredential(original, CredentialType.License, false);
            return dirty;
        }

        /// <summary>
        /// Treats the type as single-valued for this source: only the first imported credential of
        /// the type and the first stored one from Source are looked at.
        /// </summary>
        protected bool CheckCredential(User original, CredentialType credentialType, bool unique = true) {
            var importingCard = Importing.Credentials.FirstOrDefault(e => e.Type == credentialType);
            var value = importingCard?.Value;

            bool dirty = false;

            var existing = original.Credentials.Where(e => e.Type == credentialType).ToList();
            var existingFromSource = existing.Where(e => e.Source == Source).ToList();
            var count = existingFromSource.Count;
            
            // With no imported value, the stored credential from this source is deleted and those
            // from other sources stay.
            if (string.IsNullOrEmpty(value) && count > 0) {
                _credentialRepo.Delete(existingFromSource[0]);
            }
            else if (!string.IsNullOrEmpty(value)) {
                if (count == 0) {
                    // A stored credential with the same value but another source is taken over
                    // instead of adding a second copy.
                    var newOne = existing.Find(e => e.Value == value);

                    if (newOne == null) {
                        if (unique && _credentialRepo.Find(0, credentialType, value) != null) {
                            _log.Warn("Cannot add {0} with value {1} for user {2} because it is not unique.",
                                credentialType, value, original.UserName);
                        }
                        else {
                            _log.Trace("Add new {0} with value {1} to user {2}.", credentialType, value, original.UserName);
                            _credentialRepo.Update(new Credential(original, credentialType, value) { Source = Source });
                        }

                        // Set even when the add was refused as not unique.
                        dirty = true;
                    }
                    else {
                        _log.Trace("Change source of {0} with value {1} assigned to user {2}.", credentialType, value, original.UserName);
                        dirty = true;
                        newOne.Source = Source;
                        _credentialRepo.Update(newOne);
                    }
                }
                else {
                    // Only the first stored credential from this source is compared; any further
                    // ones of this type stay as they are.
                    var card = existingFromSource[0];

                    if (card.Value != value) {
                        if (unique && _credentialRepo.Find(0, credentialType, value) != null) {
                            _log.Warn("Cannot update {0} with value {1} for user {2} because it is not unique.",
                                credentialType, value, original.UserName);
                        }
                        else {
                            dirty = true;
                            _log.Trace("Change value of {0} ({1} -> {2}) assigned to user {3}.", credentialType, card.Value, value, original.UserName);
                            card.Value = value;
                            _credentialRepo.Update(card);
                        }
                    }
                }
            }

            return dirty;
        }

        /// <summary>
        /// Makes the stored values of this type from Source match the imported list: with stored a
        /// and b from Source and imported b and c, a is deleted, c is added and b is left alone.
        /// </summary>
        protected bool CheckMultiCredentials(User original, CredentialType credentialType, bool unique = true) {
            var values = Importing.Credentials.Where(e => e.Type == credentialType).Select(e => e.Value).ToList();
            var dirty = false;

            var existing = original.Credentials.Where(e => e.Type == credentialType).ToList();
            var existingFromSource = existing.Where(e => e.Source == Source).ToList();

            foreach (var actual in existingFromSource.Where(e => values.All(f => e.Value != f)).ToList()) {
                _log.Trace("Removing {0} with value {1} assigned to user {2}.", credentialType, actual.Value, original.UserName);
                _credentialRepo.Delete(actual);
                dirty = true;
            }

            // Compared against all stored values of the type, so a value the user already holds
            // from another source is not added again.
            foreach (var value in values.Where(e => existing.All(f => f.Value != e))) {
                if (unique && _credentialRepo.Find(0, credentialType, value) != null) {
                    _log.Warn("Cannot add {0} with value {1} for user {2} because it is not unique.",
                        credentialType, value, original.UserName);
                }
                else {
                    _log.Trace("Add {0} with value {1} to user {2}.", credentialType, value, original.UserName);
                    _credentialRepo.Update(new Credential(original, credentialType, value) { Source = Source });

                    dirty = true;
                }
            }

            return dirty;
        }
    }
}
