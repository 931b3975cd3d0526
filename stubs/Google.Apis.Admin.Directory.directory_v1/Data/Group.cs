// Stand-in for Google.Apis.Admin.Directory.directory_v1: directory groups and their members.
using System.Collections.Generic;

namespace Google.Apis.Admin.Directory.directory_v1.Data
{
    public class Group
    {
        public virtual string Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Email { get; set; }
    }

    public class Groups
    {
        public virtual IList<Group> GroupsValue { get; set; }
    }

    public class Member
    {
        public virtual string Email { get; set; }
    }

    public class Members
    {
        public virtual IList<Member> MembersValue { get; set; }
    }
}
