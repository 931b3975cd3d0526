/*
 * Admin-only MVC controller that lists, creates, edits, deletes and tests storage destinations,
 * limited to the one processing type that the overridable Processing returns. Create and Edit keep
 * names unique within that type, turn the "everyone" checkbox into group 1, and build the
 * connection string from posted "conf" fields through PostedConfiguration. Delete refuses while
 * scan flows still use the destination. The authorization actions send the browser to a provider's
 * sign-in address and, on return, write the OneDrive token into the destination's JSON connection
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using System.Configuration;
using ZenmeBex.Contracts.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenmeBex.Storage;
using ZenmeBex.Storage.Helpers;
using System.Security.Cryptography;

namespace ZenmeBex.Web.Controllers {
    [Authorize(Roles="Admin")]
    public class DestinationController : BaseController {
        private readonly IDestinationRepository _repo;
        private readonly IScanFlowRepository _flowRepo;
        private readonly IGroupRepository _groupRepo;



        public DestinationController(IDestinationRepository repo, IScanFlowRepository flowRepo, IGroupRepository groupRepo) {
            _repo = repo;
            _flowRepo = flowRepo;
            _groupRepo = groupRepo;
        }

        /// <summary>
        /// Each query and each new destination uses this value, so a subclass that overrides it
        /// gets its own separate set of destinations.
        /// </summary>
        protected virtual ProcessingType Processing() {
            return ProcessingType.PrintSource;
        }

        //
        // GET: /Destination/

        public ActionResult Index() {
            var type = Processing();
            // Only destinations of this controller's processing type are listed, sorted by name.
            return View(_repo.All().Where(e => e.Processing == type).OrderBy(x => x.Name).ToList());
        }


        public ActionResult Create() {
            var dest = new Destination()
            {
                Processing = Processing(),
                Type = DestinationTypes.Folder
            };
            // OCR destinations start as an S3 bucket instead of a folder.
            if (Processing() == ProcessingType.OcrDestination)
            {
                dest.Type = DestinationTypes.S3Bucket;
            }
            var model = new DestinationViewModel(dest);                        
            // Group 1 is left out of the list because the EnabledForEveryone checkbox stands for
            // it.
            model.Groups = _groupRepo.All().Where(e => e.Id > 1).OrderBy(e => e.Name);
            model.EnabledForEveryone = false;
            return View(model);
        }


        //
        // POST: /Destination/Create

        [HttpPost]
        [HandleWebException]
        public ActionResult Create(Destination destination, long[] SelectedGroups, bool EnabledForEveryone = false) {
            var processing = Processing();
            // Names only need to be unique within one processing type, so the same name can be
            // used by another type. A clash returns success=false instead of throwing.
            if (_repo.All().Where(e => e.Name == destination.Name && e.Processing == processing).Count() > 0)
                return Json(new { success = false, error = string.Format(__("Cannot create destination {0} because destination with same name already exists."), destination.Name)});
            
            // When no checkbox is ticked, SelectedGroups binds as null, so an empty list is used.
            var groups = SelectedGroups != null ? SelectedGroups.ToList() : new List<long>();
            if (EnabledForEveryone)
            {
                // Example: SelectedGroups {3,5} with EnabledForEveryone gives {3,5,1}.
                groups.Add(1);
            }
            // Ids that match no group are dropped, and an id posted twice still loads its group
            // only once.
            var fromDb = _groupRepo.All().Where(g => groups.Contains(g.Id)).ToList();

            try {                
                // No saved value is passed, so the connection string bound from the form is both
                // the fallback and the source of saved secrets.
                destination.ConnectionString = PostedConfiguration(destination.ConnectionString);
                destination.Group = fromDb;
                _repo.Update(destination);
                return Json(new { success = true});
            } catch (Exception ex) {
                Log.Error(ex, "Error during creating destination.");
                // The full exception goes only to the log; the caller gets just the destination
                // name.
                throw new WebException(string.Format(__("Cannot create destination {0}."), destination.Name));
            }
        }

        public ActionResult Edit(int id) {
            var model = new DestinationViewModel(_repo.Get(id));
            model.Groups = _groupRepo.All().Where(e => e.Id > 1).OrderBy(e => e.Name);
            // The checkbox is ticked when group 1 is among the saved groups.
            model.EnabledForEveryone = _repo.Get(id).Group.Where(g => g.Id == 1).Count() > 0;
            model.SelectedGroups = _repo.Get(id).Group.Select(g => g.Id).ToArray();
            return View(model);
        }

        //
        // POST: /Destination/Edit/5

        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(long id, Destination destination, long[] SelectedGroups, bool EnabledForEveryone = false) {
            try {
                var fromDb = _repo.Get(id);
                  
                var processing = Processing();
                // The duplicate check runs only when the name changes, and Id != id skips the
                // destination itself.
                if (destination.Name != fromDb.Name) {
                    if (_repo.All().Where(e => e.Id != id && e.Name == destination.Name && e.Processing == processing).Count() > 0) {
                        return Json(new {success = false, error = string.Format(__("Cannot update destination {0} because destination with name '{1}' already exists."), fromDb.Name, destination.Name) });
                    }
                }
                
                var groups = SelectedGroups != null ? SelectedGroups.ToList() : new List<long>();
                if (EnabledForEveryone)
                {
                    groups.Add(1);
                }
                var selectedGroups = _groupRepo.All().Where(g => groups.Contains(g.Id)).ToList();
                
                // This leaves exactly the selected groups. Intersect keeps the existing members
                // that are still selected, and Union adds the new ones, both using the Group
                // type's equality. Example: saved {1,2}, selected {2,3} gives {2}, then {2,3}.
                fromDb.Group = fromDb.Group
                    .Intersect(selectedGroups)
                    .Union(selectedGroups)
                    .ToList();                
                  
                // Posted form values are bound onto the loaded entity. The connection string after
                // binding is then the fallback and the source of saved secrets.
                UpdateModel(fromDb);
                fromDb.ConnectionString = PostedConfiguration(fromDb.ConnectionString);
                _repo.Update(fromDb);

                return Json(new { success = true});
            } catch (Exception ex) {
                Log.Error(ex, "Error during updating destination.");
                throw new WebException(string.Format(__("Cannot update destination {0}." + ex), destination.Name));
            }
        }

        /// <summary>
        /// The "_Type_" partials post each configuration field as "conf" + its name; the filled ones
        /// make up the connection string. Without such fields the given one stays. The partials
        /// show no saved password or client secret: one left empty keeps the saved one.
        /// </summary>
        private string PostedConfiguration(string connectionString, string saved = null) {
            // Example: a form field "confHost"="x" becomes the entry "Host"="x". Fields posted
            // empty are left out.
            var keys = Request.Form.AllKeys.Where(e => e != null && e.StartsWith("conf") && Request.Form[e] != "").ToList();
            var posted = keys.ToDictionary(e => e.Substring(4), e => Request.Form[e]);
            saved = saved ?? connectionString;
            // Saved secrets are read only when the saved value looks like a JSON object; any other
            // text gives no secrets.
            var secrets = saved != null && saved.StartsWith("{") ? JObject.Parse(saved) : new JObject();
            // Only Password and ClientSecret carry over from the saved value. Other saved entries
            // that are not posted again are dropped. Example: posted confHost=x with saved
            // {"Host":"y","Password":"p"} gives {"Host":"x","Password":"p"}.
            foreach (var secret in new[] { "Password", "ClientSecret" }.Where(e => !posted.ContainsKey(e) && secrets.Value<string>(e) != null)) {
                posted[secret] = secrets.Value<string>(secret);
            }
            // This test uses keys, not posted, so when no conf field was filled in, the given
            // string is returned unchanged even if saved secrets were added.
            return keys.Count == 0 ? connectionString : JsonConvert.SerializeObject(posted);
        }

        [HttpPost]
        public JsonResult Delete(long id) {
            var dest = _repo.Get(id);
            // Counts the scan flows that point at this destination; any such flow blocks the
            // delete.
            var flows = _flowRepo.All().Where(e => e.Destination.Id == id).Count();
            if (flows != 0) {
                return Json(new { success = false, error = string.Format(__("Destination '{0}' cannot be deleted because it is used in {1} scan flows!"), dest.Name, flows) });
            }
            try {
                _repo.Delete(dest);
                return Json(new { success = true, message = string.Format(__("Destination '{0}' has been successfully deleted!"), dest.Name) });
            } catch (Exception ex) {
                Log.Error(ex, "Error during deleting destination.");
                return Json(new { success = false, message = string.Format(__("Destination '{0}' has not been deleted!"), dest.Name) });
            }
        }

        [HttpPost]
        public JsonResult TestConnection(long id, Destination destination)
        {
            var connected = false;
            // Tests the posted settings, not the saved ones (but for a password or secret left
            // empty), so unsaved edits can be checked before they are stored.
            destination.ConnectionString = PostedConfiguration(destination.ConnectionString, _repo.Get(id)?.ConnectionString);
            // The storage is built for the signed-in user, with the configured shared-spooler
            // setting.
            var storage = StorageFactory.CreateStorage(destination, ((ZenmeBexPrincipal)User).User, StaticHolder.Configuration.Print.UseSharedSpooler);            

            // PrepareConnection runs only when CanConnect, which reads the configuration, succeeds.
            connected = storage.CanConnect() && storage.PrepareConnection();
            return Json(new { success = connected, message = connected ? __("Connection was successfully tested!") : __("Connection test failed!") });
        }

        public ActionResult ChangeType(long id, DestinationTypes type)
        {
            // An id with no saved destination falls back to an empty one, so the type can also be
            // switched on the create form.
            var destination = _repo.Get(id) ?? new Destination();
            destination.Type = type;
            var model = new DestinationViewModel(destination);
            
            // The partial name comes from the enum member, for example "_Type_S3Bucket".
            return PartialView("_Type_" + type.ToString(), model.Configuration);
        }

        #region Authorization

        public ActionResult StartAuthorization(long id) {
            var dest = _repo.Get(id);
            // Types not handled below, OneDrive among them, just go back to the list.
            var result = (ActionResult)RedirectToAction("Index");
            switch (dest.Type) {
                case DestinationTypes.Box:
                    result = new RedirectResult(OAuthHelper.GetBoxAuthorizationUrl(Request.Url, GetEntity(), id));
                    break;
                case DestinationTypes.DropBox:                    
                    result = new RedirectResult(DropBoxHelper.GetAuthorizationUrl(Request.Url, GetEntity(), id));
                    break;
                case DestinationTypes.GoogleDrive:
                    result = new RedirectResult(GoogleAuthenticationHelper.GetAuthorizationUrl(Request.Url, GetEntity(), id));
                    break;
                case DestinationTypes.SharePointOnline:
                    // SharePoint Online needs its saved configuration to build the sign-in
                    // address.
                    var conf = JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(dest.ConnectionString);
                    result = new RedirectResult(OAuthHelper.GetSharepoinOnlineAuthorizationUrl(Request.Url, GetEntity(), id, conf));
                    break;
            }
            return result;
        }

        protected virtual string GetEntity()
        {
            return "Destination";
        }

        public ActionResult FinishAuthorization(string state, string code) {
            if (code != null) {
                // state carries the destination id; long.Parse throws if it is not numeric.
                var dest = _repo.Get(long.Parse(state));
                if (dest.Type == DestinationTypes.OneDrivePersonal || dest.Type == DestinationTypes.OneDriveBusiness) {
                    // The code is sent through OneDriveCode, so here it must be a full address
                    // whose query holds the real "code" value.
                    UpdateOneDrive(dest, OneDriveCode(code));
                } else
                    Log.Warn("Unprocessed token: {0}", dest.Type);
            } else
                Log.Debug("Finish authorization: Access was denied.");

            return RedirectToAction("Index");
        }

        /// <summary>
        /// The code in the address that OneDrive sent the user back to.
        /// </summary>
        internal static string OneDriveCode(string redirect) {
            var uri = new Uri(redirect);
            // Yields null when the query has no "code" parameter. The Uri constructor throws on
            // text that is not an absolute address.
            return HttpUtility.ParseQueryString(uri.Query)["code"];
        }

        private void UpdateOneDrive(Destination destination, string extracted) {
            var conf = JsonConvert.DeserializeObject<OneDriveConfiguration>(destination.ConnectionString);
            // For Business the helper returns the whole configuration, which replaces the old one;
            // for Personal only Token is set.
            if (destination.Type == DestinationTypes.OneDriveBusiness)
                conf = OneDriveHelper.GetBusinessRefreshToken(conf, extracted);
            else
                conf.Token = OneDriveHelper.GetPersonalRefreshToken(extracted);
            // The updated configuration is stored back as the connection string and saved at once.
            destination.ConnectionString = JsonConvert.SerializeObject(conf);
            _repo.Update(destination);
        }

        public ActionResult OneDriveRedirect(long id) {
            var dest = _repo.Get(id);
            var conf = JsonConvert.DeserializeObject<OneDriveConfiguration>(dest.ConnectionString);
            // The last argument picks the Business flow for OneDriveBusiness destinations.
            return Redirect(OneDriveHelper.GetAuthenticationUri(conf, id, dest.Type == DestinationTypes.OneDriveBusiness));
        }

        public ActionResult OneDriveConfirm(string code, long state) {
            // State 0 means there is no destination, so the code is passed on to the Dashboard
            // controller's OneDriveConfirm.
            if (state == 0) {
                return RedirectToAction("OneDriveConfirm", "Dashboard", new { code = code, state = 0 });
            }
            var dest = _repo.Get(state);
            // Unlike FinishAuthorization, the code is used as it is, with no address parsing.
            UpdateOneDrive(dest, code);
            return View();
        }

        #endregion

    }
}
