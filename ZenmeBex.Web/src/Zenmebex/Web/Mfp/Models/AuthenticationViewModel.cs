/*
 * Carries one page of users with the first-letter filter choices and the active filter;
 * FirstLetters and UserFilter can be set only through the constructor, while Page and EnableNext
 * stay writable.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.Web.Mfp.Models
{
    public class AuthenticationViewModel
    {
        public IEnumerable<User> Users { get; set; }

        public IList<string> FirstLetters { get; private set; }

        public string UserFilter { get; private set; }

        public bool EnableNext { get; set; }

        public int Page { get; set; }

        public AuthenticationViewModel(int page, IList<string> firstLetters, string userFilter)
        {
            Page = page;
            FirstLetters = firstLetters;
            UserFilter = userFilter;
        }
    }
}
