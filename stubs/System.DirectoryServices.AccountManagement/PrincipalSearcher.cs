// Stand-in for System.DirectoryServices.AccountManagement: searches the directory for accounts
// like the query filter; the search fails since the directory can't be reached.
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearcher
    {
        private Principal QueryFilter { get; set; }

        public PrincipalSearcher(Principal queryFilter)
        {
            QueryFilter = queryFilter;
        }

        public IEnumerable<Principal> FindAll()
        {
            throw QueryFilter.Context.ServerDown();
        }
    }
}
