/*
 * Stores OAuth tokens from cloud-storage sign-in flows, either in a destination's JSON connection
 * string or as a JSON credential on a user. Each provider action supplies a configuration type, a
 * credential type and a lambda that writes its token fields. BaseOAuthUpdate then runs the shared
 * sequence: load, deserialize or create, apply the lambda, serialize and save. GDirectory instead
 * writes its token into the matching directory settings of the global configuration and saves
 * that.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    [Authorize]
    public class OAuthController : Controller
    {
        private IDestinationRepository _destRepo;
        private IUserRepository _userRepo;

        public OAuthController(IDestinationRepository destRepo, IUserRepository userRepo)
        {
            _destRepo = destRepo;
            _userRepo = userRepo;
        }

        public ActionResult DropBox(string entity, long id, string token)
        {
            return BaseOAuthUpdate<DropBoxConfiguration>(CredentialType.DropBoxToken, entity, id, obj => obj.Token = token);
        }

        // BoxStorage pushes refreshed tokens from the server itself, without a signed-in user.
        [AllowAnonymous]
        public ActionResult Box(string entity, long id, string accessToken, string refreshToken)
        {
            // Anonymous access is narrowed here: a request must come from the local machine or
            // carry a signed-in user, else it gets 401.
            if (!Request.IsLocal && !Request.IsAuthenticated)
                return new HttpUnauthorizedResult();
            return BaseOAuthUpdate<BoxConfiguration>(CredentialType.BoxToken, entity, id,
                obj =>
                {
                    obj.AccessToken = accessToken;
                    obj.RefreshToken = refreshToken;
                });
        }

        public ActionResult GDrive(string entity, long id, string token)
        {
            return BaseOAuthUpdate<GoogleDriveConfiguration>(CredentialType.GoogleDriveToken, entity, id,
                obj => obj.RefreshToken = token);
        }

        public ActionResult MicrosoftOnline(string entity, long id, string refreshToken)
        {
            return BaseOAuthUpdate<SharepointOnlineConfiguration>(CredentialType.SharepointToken, entity, id,
                obj => obj.RefreshToken = refreshToken);
        }

        public ActionResult GDirectory(CredentialSource source, string token)
        {
            // If no directory configuration matches the source, nothing is saved, yet the user is
            // still redirected to the import page.
            var config = StaticHolder.Configuration.Ads.FirstOrDefault(e => e.Source == source);
            if (config != null)
            {
                config.HomeFolderAttribute = token;
                ConfigHelper.SaveConfiguration(StaticHolder.Configuration);
            }

            return RedirectToAction("Import", "User");
        }

        /// <summary>
        /// Returns null when entity is none of Destination, Storage or User, since no branch sets
        /// result.
        /// </summary>
        internal ActionResult BaseOAuthUpdate<T>(CredentialType type, string entity, long id, Action<T> update)
            where T : new()
        {
            ActionResult result = null;
            //save for destination     
            if (entity == "Destination" || entity == "Storage")
            {
                Destination destination = _destRepo.Get(id);
                // A null result, as for the JSON text "null", gets a fresh config; otherwise
                // fields the lambda does not touch keep their deserialized values.
                T config = JsonConvert.DeserializeObject<T>(destination.ConnectionString);
                if (config == null)
                {
                    config = new T();
                }
                update(config);
                destination.ConnectionString = JsonConvert.SerializeObject(config);
                _destRepo.Update(destination);

                // The entity name doubles as the controller name, so "Storage" returns to
                // Storage/Index.
                result = RedirectToAction("Index", entity);
            }
            //save for user
            else if (entity == "User")
            {
                User user = _userRepo.Get(id);
                // Only the first credential of this type is reused; a new one is added only when
                // none exists.
                Credential credential = user.Credentials.FirstOrDefault(e => e.Type == type);
                T boxConfig;
                if (credential == null)
                {
                    credential = new Credential(user, type);
                    user.Credentials.Add(credential);
                    boxConfig = new T();
                }
                else if (credential.Value.StartsWith("{"))
                {
                    boxConfig = JsonConvert.DeserializeObject<T>(credential.Value);
                }
                else
                {
                    // A stored value not starting with "{" is not parsed, so the saved JSON holds
                    // only the token fields set now.
                    boxConfig = new T();
                }
                update(boxConfig);
                // Null properties are omitted, so fields the lambda left unset do not appear in
                // the stored JSON.
                credential.Value = JsonConvert.SerializeObject(boxConfig, Formatting.None,
                    new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });

                _userRepo.Update(user);

                result = RedirectToAction("Index", "Dashboard");
            }

            return result;
        }
    }
}
