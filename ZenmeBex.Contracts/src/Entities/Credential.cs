using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Credential for a user
    /// </summary>
    public class Credential: IBaseEntity
    {
        #region Public properties

        /// <summary>
        /// Credential identifier
        /// </summary>
        public virtual long Id { get; set; }

        /// <summary>
        /// Credential type
        /// </summary>
        public CredentialType Type { get; set; }

        /// <summary>
        /// Credential value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Credential User
        /// </summary>
        [Required]
        public virtual User User { get; private set; }

        /// <summary>
        /// Where does this credential came from?
        /// </summary>
        public CredentialSource Source { get; set; }

        #endregion

        /// <summary>
        /// Parameterless constructor for serializers and the data layer; User stays unset because
        /// its setter is private.
        /// </summary>
        public Credential()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="Credential"/> class.
        /// </summary>
        /// <param name="type"><see cref="Type"/></param>
        /// <param name="value"><see cref="Value"/></param>
        /// <param name="source"><see cref="Source"/></param>
        public Credential(CredentialType type, string value, CredentialSource source)
        {
            Type = type;
            // A null value is stored as an empty string, so Equals compares empty strings rather
            // than nulls.
            Value = value ?? string.Empty;
            Source = source;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Credential"/> class.
        /// </summary>
        /// <param name="user"><see cref="User"/></param>
        /// <param name="type"><see cref="Type"/></param>
        /// <param name="value"><see cref="Value"/></param>
        /// <param name="source"><see cref="Source"/></param>
        public Credential(User user, CredentialType type, string value, CredentialSource source)
            : this(type, value, source)
        {
            // Only the constructors can set User, because its setter is private.
            User = user;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Credential"/> class.
        /// </summary>
        /// <param name="type"><see cref="Type"/></param>
        /// <param name="value"><see cref="Value"/></param>
        public Credential(CredentialType type, string value)
            : this(type, value, CredentialSource.ZenmeBex)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="Credential"/> class.
        /// </summary>
        /// <param name="user"><see cref="User"/></param>
        /// <param name="type"><see cref="Type"/></param>
        /// <param name="value"><see cref="Value"/></param>
        public Credential(User user, CredentialType type, string value)
            : this(user, type, value, CredentialSource.ZenmeBex)
        {}

        /// <summary>
        /// A credential whose value is set later (the web application's OAuth tokens).
        /// </summary>
        public Credential(User user, CredentialType type)
            : this(user, type, null)
        {}

        /// <summary>
        /// The hash uses Type and Value, the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return (Type.GetHashCode() * 397) ^ (Value ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance
        /// </summary>
        /// <param name="obj">The object</param>
        /// <returns>True if the objects are equal</returns>
        /// <remarks>Only returns true when both objects are instances of <see cref="Credential"/> and the type and value matches</remarks>
        public override bool Equals(object obj)
        {
            var result = false;
            var other = obj as Credential;
            if (other != null)
            {
                var cred = other;
                // User and Source are not compared, so the same card value under two users counts
                // as equal.
                result = cred.Type == Type && cred.Value == Value;
            }
            return result;
        }

    }

}
