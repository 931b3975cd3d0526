/*
 * Builds the set of permission id strings that a signed-in user receives on a device.
 * AuthorizeUser finds the handshake for the serverContextId and evaluates the user's groups once.
 * It starts from one fixed id plus the vendor's id list, which Reload reads from App_Data text
 * files, and removes the ids for features the groups deny. The two lists are static, so they are
 * shared by all instances and calls.
 */
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using System.Collections.Generic;
using NLog;
using System.ServiceModel;
using System.ServiceModel.Activation;
using OXPd.Domain.Security;
using OXPd.Service.AuthenticationAgent;
using System;
using System.IO;
using System.Web.Hosting;
using OXPd.Service.AuthorizationAgent;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.hp
{
    [ServiceBehavior(
         AddressFilterMode = AddressFilterMode.Any,
         ValidateMustUnderstand = true)]
    [AspNetCompatibilityRequirements(
        RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class AuthorizationAgent : OXPd.Service.AuthorizationAgent.IAuthorizationAgentService
    {

        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Ids for Vendors.HewlettPackard devices, one per line of hpent.txt; the list stays empty
        /// until Reload finds the file.
        /// </summary>
        public static ICollection<string> hpent = new List<String>();

        /// <summary>
        /// Ids for Vendors.HewlettPackardPro devices, one per line of hppro.txt.
        /// </summary>
        public static ICollection<string> hppro = new List<String>();

        /// <summary>
        /// Replaces each list with a HashSet of its file's lines, which collapses duplicates and
        /// keeps one empty string for any blank lines. A missing file leaves that list unchanged.
        /// </summary>
        public static void Reload()
        {
            string dir = Path.Combine(StaticHolder.HomeDirectory, "App_Data");

            string f = Path.Combine(dir, "hpent.txt");
            if (File.Exists(f))
            {
                hpent = new HashSet<string>(File.ReadAllLines(f));
            }

            string f2 = Path.Combine(dir, "hppro.txt");
            if (File.Exists(f2))
            {
                hppro = new HashSet<string>(File.ReadAllLines(f2));
            }
        }

        public UserAuthorizationResult AuthorizeUser(UserAuthorizationData userAuthorizationData, string serverContextId)
        {
            // Reloading runs whenever either list is empty, so a missing or empty file means the
            // files are checked on every call.
            if (hpent.Count == 0 || hppro.Count == 0)
            {
                Reload();
            }
            UserAuthorizationResult userAuthorizationResult = new UserAuthorizationResult();

            AuthenticationHandshake ah = AuthHelper.Get(serverContextId);
            if (ah != null)
            {
                List<String> users = new List<string>();

                GroupEvaluate evaluate;
                // The GroupEvaluate is built inside the using block from repositories over one
                // context and the handshake user's id.
                using (ZenmeBexDbContext db = new ZenmeBexDbContext())
                {
                    evaluate = new GroupEvaluate(new UserRepository(db), new GroupRepository(db), ah.User.Id);
                }

                users.Add("16061983-868c-4034-9bca-9d9df2a92ee3"); // ZenmeBex copy
                // Devices of any other vendor receive only the fixed first id.
                if(ah.Device.Vendor == Vendors.HewlettPackard)
                {
                    users.AddRange(hpent);
                    // List.Remove drops only the first match, which is enough because the sets
                    // loaded by Reload hold each id once.
                    if (!evaluate.ShouldCopy())
                    {
                        users.Remove("57325ed2-49cd-4253-86f4-dc9af7103bda");
                        users.Remove("cedab422-33b3-4638-b6a1-604e54525215");
                        users.Remove("7deecd46-5c05-4ce7-9c23-0c6fa1d5fc01");
                    }
                    if (!evaluate.ShouldUseColor())
                    {
                        users.Remove("8a31ba78-dd0d-11d9-83a3-00306e2bb999");
                    }
                }
                else if(ah.Device.Vendor == Vendors.HewlettPackardPro)
                {
                    users.AddRange(hppro);
                    if (!evaluate.ShouldPrint())
                    {
                        users.Remove("16d1e6a6-d444-4df7-a173-265a0eeaf39c");
                    }
                    if (!evaluate.ShouldCopy())
                    {
                        users.Remove("cedab422-33b3-4638-b6a1-604e54525215");
                    }

                    if (!evaluate.ShouldUseColor())
                    {
                        users.Remove("8a31ba78-dd0d-11d9-83a3-00306e2bb999");
                        users.Remove("68bccf58-9078-4728-9a91-9a7298be8ae0");
                    }
                }

                userAuthorizationResult.userPermissionSet = users.ToArray();
                return userAuthorizationResult;
            }
            else
            {
                // With no handshake, the returned result has no userPermissionSet assigned.
                _log.Warn("Non-existing session on device {0}", serverContextId);
            }
            return userAuthorizationResult;
        }

        public void ChangeNotification(ChangeNotificationEventData changeNotificationEventData, string serverContextId)
        {
        }

        
    }


}
