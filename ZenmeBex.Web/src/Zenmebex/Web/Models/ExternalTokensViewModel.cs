/*
 * Lists external service tokens by destination type, with icon and authorization state, and
 * records whether the request is local.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class ExternalTokensViewModel
    {
        public bool IsLocalhost { get; set; }

        public IList<ExternalToken> Tokens { get; set; }

        /// <summary>
        /// Tokens starts as an empty list, so items can be added without a null check.
        /// </summary>
        public ExternalTokensViewModel()
        {
            Tokens = new List<ExternalToken>();
        }
    }

    public class ExternalToken
    {
        public string Icon { get; set; }

        public bool HasIcon { get; set; }

        public DestinationTypes Type { get; set; }

        public bool IsAuthorized { get; set; }
    }
}
