/*
 * Returns a user's access info over Web API. It evaluates the user's own groups plus the groups of
 * the user's department, with group 1 supplied as the everyone group.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Contracts.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    [HttpsAuthorize]
    public class AccessController : ApiController
    {
        private IUserRepository UserRepo { get; set; }
        private IGroupRepository GroupRepo { get; set; }

        public AccessController(IUserRepository userRepo, IGroupRepository groupRepo)
        {
            UserRepo = userRepo;
            GroupRepo = groupRepo;
        }
		#region  API

        public AccessInfo Get(long id)//user id
        {
            var user = UserRepo.Get(id);
            var everyone = GroupRepo.Get(1);


            // Both group sources are appended as they are, so a group reached both ways appears
            // twice in the list given to GroupEvaluate.
            var groups = user.Groups.ToList();
            groups.AddRange(user.Department.Groups);

            var access = new GroupEvaluate(groups) { Everyone = everyone }.ToAccessInfo();
            
            if(id==1)//admin gets all interfaces
            {
                access.Interface = WebInterface.All;
            }

            return access;
        }


		#endregion API
    }
}
