using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.HelperObjects;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// A person who prints and scans; deleted users keep their row with DeletedAt set.
    /// </summary>
    public class User : IPersistentEntity
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Surname { get; set; }

        public DateTime? DeletedAt { get; set; }

        public DateTime UpdatedAt { get; set; }

        public virtual Department Department { get; set; }

        public virtual ICollection<Credential> Credentials { get; set; }

        public virtual ICollection<Group> Groups { get; set; }

        /// <summary>
        /// Access rights evaluated at login; kept in the authentication ticket, not in the
        /// database.
        /// </summary>
        [NotMapped]
        public AccessInfo AccessInfo { get; set; }

        [NotMapped]
        public WebInterface Interface => AccessInfo?.Interface ?? WebInterface.User;

        [NotMapped]
        public string UserName => string.Format("{0} {1}", Name, Surname).Trim();

        [NotMapped]
        public string DepartmentTitle => Department?.Title;

        /// <summary>
        /// "Name Surname (Department)", as the user pickers show a user.
        /// </summary>
        [NotMapped]
        public string UserNameDepartment => string.Format("{0} ({1})", UserName, DepartmentTitle);

        public User()
        {
            Credentials = new List<Credential>();
            Groups = new List<Group>();
        }

        public User(long id, string name, string surname)
            : this()
        {
            Id = id;
            Name = name;
            Surname = surname;
        }

        /// <summary>
        /// Placeholder for jobs and copies without an owner. It is a shared mutable static
        /// instance.
        /// </summary>
        public static User Empty = new User(0, string.Empty, string.Empty);

        /// <summary>
        /// True for no user, for Empty and for any user that is not stored (Id 0).
        /// </summary>
        public static bool IsNullOrEmpty(User user)
        {
            return user == null || user.Id == 0;
        }

        public string Login()
        {
            return CredentialValue(CredentialType.Login);
        }

        /// <summary>
        /// The user's e-mail address; empty when the user has none.
        /// </summary>
        public string Email()
        {
            return CredentialValue(CredentialType.Email) ?? string.Empty;
        }

        private string CredentialValue(CredentialType type)
        {
            return Credentials?.FirstOrDefault(e => e.Type == type)?.Value;
        }
    }
}
