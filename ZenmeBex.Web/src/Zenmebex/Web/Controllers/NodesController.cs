/*
 * Provides admin pages for listing, editing and deleting cluster nodes, and for choosing which
 * converter node is master. Index narrows the repository's nodes by optional filters and sorts
 * them by hostname. Master clears the flag on every current master and sets it on the chosen node,
 * saving each change. It then passes each changed node to Notify, which carries the flag to that
 * node's running process, either through a REST call to ChangeMaster or by setting the in-memory
 * current node. Edit and the delete actions answer the client script with a partial row view or a
 * JSON success flag and message.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using RestSharp;


namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class NodesController : BaseController
    {
        /// <summary>
        /// Repository that every action reads and writes; the constructor sets it.
        /// </summary>
        public IClusterNodeRepository NodeRepo { get; set; }

        public NodesController(IClusterNodeRepository nodeRepo)
        {
            this.NodeRepo = nodeRepo;
        }

        /// <summary>
        /// Filters combine with AND: with Name "web" and Type Converter, only converter nodes whose
        /// hostname contains "web" remain. Empty strings and a null Type add no filter, so a blank
        /// form lists every node.
        /// </summary>
        public ActionResult Index(NodeIndexViewModel model)
        {
            var items = NodeRepo.All();
            if (!string.IsNullOrEmpty(model.Name))
            {
                items = items.Where(e => e.Hostname.Contains(model.Name));
            }
            if (!string.IsNullOrEmpty(model.Ip))
            {
                items = items.Where(e => e.Ip.Contains(model.Ip));
            }
            if (model.Type != null)
            {
                items = items.Where(e => e.Type == model.Type);
            }
            if (!string.IsNullOrEmpty(model.Version))
            {
                items = items.Where(e => e.Version.Contains(model.Version));
            }
            // Sorting and materializing happen once, after all filters are chained, so the view
            // receives a list ordered by hostname.
            model.Nodes = items.OrderBy(e => e.Hostname).ToList();

            return View(model);
        }

        [HandleWebException]
        public ActionResult Master(long id)
        {
            var node = NodeRepo.Get(id);
            // Only a converter that is not already master can be promoted; for any other node, or
            // for the current master, nothing changes and the request just returns to the list.
            if (!node.Master && node.Type == Contracts.Enums.NodeType.Converter)
            {
                // ToList takes a snapshot before the loop edits the flag the query filters on;
                // demoting every existing master first leaves the chosen node as the only one
                // flagged in what this request saw.
                foreach (var master in NodeRepo.All().Where(e => e.Master).ToList())
                {
                    master.Master = false;                  
                    NodeRepo.Update(master);
                    Notify(master);
                }
                node.Master = true;
                NodeRepo.Update(node);
                Notify(node);
            }

            return RedirectToAction("Index");
        }

        /// <summary>
        /// For a remote node the request is sent without waiting, and its status code is only
        /// written to the trace log. For the node serving this request, the in-memory current node
        /// is updated directly instead.
        /// </summary>
        public void Notify(ClusterNode node)
        {
            if (node.Id != ClusterNodeHelper.CurrentNode.Id)
            {
                var client = new UnsecureRestClient(node.Ip);
                var request = new RestRequest("/Nodes/ChangeMaster");
                request.AddParameter("master", node.Master);
                client.ExecuteAsync(request, response => Log.Trace("Notify {0} about new master was {1}", node.Hostname, response.StatusCode));
            }
            else
            {
                ClusterNodeHelper.CurrentNode.Master = node.Master;
            }
        }

        // The other nodes call it with no credential, as they call api/ClusterNotify.
        [AllowAnonymous]
        public ActionResult ChangeMaster(bool master)
        {
            // Sets only this process's in-memory flag; the calling node has already saved the flag
            // in the repository.
            ClusterNodeHelper.CurrentNode.Master = master;
            return new EmptyResult();
        }

        public ActionResult Edit(long id)
        {
            var node = NodeRepo.Get(id);
            return View(node);
        }

        [HttpPost, HandleWebException]
        public ActionResult Edit(long id, ClusterNode node)
        {
            try
            {
                // UpdateModel copies posted form values onto the stored entity, so fields that are
                // not posted keep their stored values; the bound node parameter is used only for
                // the hostname in the generic error message.
                var updated = NodeRepo.Get(id);
                UpdateModel(updated);
                NodeRepo.Update(updated);
                return PartialView("_NodeRow", updated);
            }
            catch (NotUniqueException uniqueEx)
            {
                // A hostname clash reports the conflicting value taken from the exception rather
                // than the posted one.
                throw new WebException(string.Format(__("Cannot update node {0} because node with same hostname already exists."), uniqueEx.Value));
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during updating node.");
                throw new WebException(string.Format(__("Cannot update node {0}."), node.Hostname));
            }
        }

        [HttpPost]
        public JsonResult Delete(long id)
        {
            // Get runs outside the try, so a failure while loading the node is not turned into a
            // JSON failure.
            ClusterNode toDelete = NodeRepo.Get(id);

            try
            {
                NodeRepo.Delete(toDelete);

                return Json(new { Success = true, Message = string.Format(__("Node '{0}' has been successfully deleted!"), toDelete.Hostname) });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during deleting node.");

                return Json(new { Success = false, Message = string.Format(__("Node '{0}' has not been deleted!"), toDelete.Hostname) });
            }
        }

        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            // A null array means nothing was posted under ids.
            if (ids == null)
            {
                return Json(new { Success = false, Message = __("No items were selected!") });
            }

            // Deletion stops at the first failure: nodes earlier in the array stay deleted, later
            // ones are not attempted, and the message names only the failing node.
            foreach (long item in ids)
            {
                ClusterNode toDelete = NodeRepo.Get(item);

                try
                {
                    NodeRepo.Delete(toDelete);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error during deleting node.");

                    return Json(new { Success = false, Message = string.Format(__("Node '{0}' has not been deleted!"), toDelete.Hostname) });
                }
            }

            return Json(new { Success = true, Message = __("Selected nodes has been successfully deleted!") });
        }
    }
}
