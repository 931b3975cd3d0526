/*
 * Wraps a credential that may be null and adds flags for one display row. The flags are fixed at
 * construction, and Id, Type and Value read straight from the wrapped credential.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class CredentialModel
    {
        private Credential Credential { get; set; }

        public bool ShowPlus { get; set; }

        public bool ShowTrash { get; set; }

        public bool IsRequired { get; set; }

        public bool Editable { get; set; }

        public long Id => Credential.Id;

        public CredentialType Type => Credential.Type;

        public string Value => Credential.Value;

        /// <summary>
        /// Id, Type and Value dereference the wrapped credential, so they can only be read once
        /// IsFilled is true.
        /// </summary>
        public bool IsFilled => Credential != null;

        public CredentialModel(Credential credential, bool showPlus = false, bool showTrash = false, bool isRequired = false, bool editable = false)
        {
            Credential = credential;
            ShowPlus = showPlus;
            ShowTrash = showTrash;
            IsRequired = isRequired;
            Editable = editable;
        }
    }
}
