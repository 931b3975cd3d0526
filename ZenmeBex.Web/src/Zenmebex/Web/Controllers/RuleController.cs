/*
 * Admin-only MVC controller that lists, creates, edits and deletes workflow rules held by
 * RuleHolder under three contexts: before print, release job and login. Each rule is addressed by
 * the hash code of its Name, and that value travels as the id. An Edit or Delete POST first
 * changes the in-memory rule set and calls Save on it. DistributeRbe then stamps a new timestamp
 * and pushes the rule file, base64-encoded, to the other server nodes. Edit runs name-uniqueness
 * checks, then PrevalidateRule on the posted form, then ValidateRule on the encoded rule, and each
 * stage runs only if the previous one found no errors.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Rules;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using RestSharp;
using Rule = System.Workflow.Activities.Rules.Rule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Threading.Tasks;
using NLog;
using System.Workflow.Activities.Rules;
using System.IO;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class RuleController : BaseController
    {
        /// <summary>
        /// Five of these repositories back the loader delegates in PrepareModel; NodeRepo is used
        /// only to find peer nodes in DistributeRbe.
        /// </summary>
        private IUserRepository UserRepo { get; set; }
        private IDepartmentRepository DepartmentRepo { get; set; }
        private IDeviceRepository DeviceRepo { get; set; }
        private IGroupRepository GroupRepo { get; set; }
        private IClusterNodeRepository NodeRepo { get; set; }
        private IDestinationRepository DestinationRepo { get; set; }

        public RuleController(IUserRepository userRepo, IDepartmentRepository departmentRepo, IDeviceRepository deviceRepo, IGroupRepository groupRepo, IClusterNodeRepository nodeRepo, IDestinationRepository destRepo)
        {
            UserRepo = userRepo;
            DepartmentRepo = departmentRepo;
            DeviceRepo = deviceRepo;
            GroupRepo = groupRepo;
            NodeRepo = nodeRepo;
            DestinationRepo = destRepo;
        }

        /// <summary>
        /// Builds a fresh view model for each action, with delegates that resolve stored ids to
        /// users, departments, devices, groups and destinations through the repositories when the
        /// model asks for them.
        /// </summary>
        private RuleViewModel PrepareModel()
        {
            var model = new RuleViewModel(__) {
                OnLoadUser = id => UserRepo.Get(id),
                OnLoadDepartment = id => DepartmentRepo.Get(id),
                OnLoadDevice = id => DeviceRepo.Get(id),
                OnLoadGroup = id => GroupRepo.Get(id),
                OnLoadDestination = id => DestinationRepo.Get(id)
            };

            return model;
        }

        public ActionResult Index()
        {
            var model = PrepareModel();

            // Each context's rule set is added under its own key, so the index covers all three
            // groups.
            model.AddRules(RuleContext.BeforePrint, RuleHolder.Instance.BeforePrintRules.RuleSet);
            model.AddRules(RuleContext.ReleaseJob, RuleHolder.Instance.ReleaseJobRules.RuleSet);
            model.AddRules(RuleContext.Login, RuleHolder.Instance.LoginRules.RuleSet);

            return View(model);
        }

        public ActionResult Create(RuleContext context)
        {
            var viewModel = PrepareModel();

            // A new rule starts with an empty expression condition and is rendered through the
            // shared Edit view.
            var rule = new Rule();
            rule.Condition = new RuleExpressionCondition();

            return View("Edit", new RuleWrapper(context, rule, viewModel));
        }

        public ActionResult Edit(long id, RuleContext context)
        {
            var viewModel = PrepareModel();
            // The id is the name's GetHashCode value widened to long; when no rule matches, a null
            // rule is passed to the wrapper.
            var rule = RuleHolder.Instance.Rule(context).RuleSet.Rules.FirstOrDefault(e => e.Name.GetHashCode() == id);

            return View(new RuleWrapper(context, rule, viewModel));
        }
        
        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(RuleEditViewModel model)
        {
            var rule = RuleHolder.Instance.Rule(model.Context);
            // oldRule stays null for a new rule posted with Id 0 and for an id that no longer
            // matches any name.
            var oldRule = rule.RuleSet.Rules.FirstOrDefault(e => e.Name.GetHashCode() == model.Id);

            // Create path: the posted name must not match an existing name hash. Example: posting
            // Id 0 with Name "Night" while a rule "Night" exists returns success false with the
            // create message.
            if (model.Id == 0 && model.Name != null)
            {
                if (rule.RuleSet.Rules.FirstOrDefault(e => e.Name.GetHashCode() == model.Name.GetHashCode()) != null)
                {
                    return Json(new
                    {
                        success = false,
                        errors = new List<string> { string.Format(__("Cannot create item {0} because item with same name already exists."), model.Name) }
                    });
                }
            }

            // Rename path: the new name is checked only when it differs from the old one, so an
            // edit that keeps its name is not rejected for matching itself.
            if (oldRule != null && oldRule.Name != model.Name && model.Name != null)
            {
                if (rule.RuleSet.Rules.FirstOrDefault(e => e.Name.GetHashCode() == model.Name.GetHashCode()) != null)
                {
                    return Json(new
                    {
                        success = false,
                        errors = new List<string> { string.Format(__("Cannot update item {0} because item with name '{1}' already exists."), oldRule.Name, model.Name) }
                    });
                }
            }

            // The early rejections above return before this try, so only failures from validation,
            // encoding, saving or distribution are wrapped in WebException.
            try
            {
                var errors = new List<string>();

                errors.AddRange(PrevalidateRule(model));
                if (errors.Count == 0)
                {
                    // Only a form with a name, filled conditions and at least one action reaches
                    // RuleEncoder, and the built rule is then checked against the context's type.
                    var newRule = RuleEncoder.CreateRule(model);
                    errors.AddRange(ValidateRule(newRule, model.Context));
                    if (errors.Count == 0)
                    {
                        // The old rule is removed before the new one is added, so an edit replaces
                        // it rather than keeping both; peers are notified only after Save.
                        if (oldRule != null)
                        {
                            rule.RuleSet.Rules.Remove(oldRule);
                        }
                        rule.RuleSet.Rules.Add(newRule);
                        rule.Save();
                        
                        DistributeRbe(model.Context);
                    }
                }

                // success is true only when no stage reported a message, which is also the only
                // case in which the rule set was saved.
                return Json(new
                {
                    success = errors.Count == 0,
                    errors = errors
                });
            }
            catch (Exception e)
            {
                throw new WebException("Error during RBE update", e);
            }
        }

        /// <summary>
        /// Checks the posted form without building a rule. An empty name, no conditions, no
        /// actions, or a condition with neither a value nor any entities each add a message, and
        /// all messages are returned together; two blank conditions give two messages, each naming
        /// its field through ToLocalizable.
        /// </summary>
        private IEnumerable<string> PrevalidateRule(RuleEditViewModel model)
        {
            var errors = new List<string>();
            if (string.IsNullOrEmpty(model.Name))
            {
                errors.Add(__("Rule name shouldn't be empty."));
            }

            if (model.Conditions == null || model.Conditions.Count == 0)
            {
                errors.Add(__("At least one condition is expected."));
            }
            else
            {
                errors.AddRange(
                    model.Conditions.Where(condition =>
                        string.IsNullOrEmpty(condition.Value) &&
                        (condition.Entities == null || condition.Entities.Count == 0)).Select(condition =>
                            string.Format(__("Condition {0} is not filled correctly!"),
                                condition.Identifier.ToLocalizable(this)))
                );
            }

            if (model.Actions == null || model.Actions.Count == 0)
            {
                errors.Add(__("At least one action is expected."));
            }

            return errors;
        }

        /// <summary>
        /// Compiles the rule against the type that RuleContextHelper maps the context to. One
        /// RuleValidation object is shared by the condition and every then-action, and its error
        /// texts are copied whenever a Validate call returns false.
        /// </summary>
        private IEnumerable<string> ValidateRule(Rule newRule, RuleContext ctx)
        {
            var errors = new List<string>();
            var validation = new RuleValidation(RuleContextHelper.Type(ctx), null);

            if (!newRule.Condition.Validate(validation))
            {
                errors.AddRange(validation.Errors.Select(error => error.ErrorText));
            }

            foreach (var actionRule in newRule.ThenActions)
            {
                if (!actionRule.Validate(validation))
                {
                    errors.AddRange(validation.Errors.Select(error => error.ErrorText));
                }
            }

            return errors;
        }

        [HttpPost]
        public JsonResult Delete(long id, RuleContext context)
        {
            var rule = RuleHolder.Instance.Rule(context);
            var existRule = rule.RuleSet.Rules.FirstOrDefault(e => e.Name.GetHashCode() == id);
            if (existRule != null)
            {
                rule.RuleSet.Rules.Remove(existRule);
                rule.Save();

                DistributeRbe(context);

                return Json(new
                {
                    success = true,
                    message = String.Format(__("Rule '{0}' has been successfully deleted!"), existRule.Name)
                });
            }

            return Json(new
            {
                success = false,
                message = String.Format(__("Rule '{0}' has not been deleted!"), id)
            });
        }

        /// <summary>
        /// Stamps the current local time through ClusterNodeHelper, then sends that same timestamp,
        /// as ticks, with the rule file to each Server-type node other than the current one. The
        /// file is read and encoded once, and only when such a node exists.
        /// </summary>
        private void DistributeRbe(RuleContext context)
        {
            var currentTime = DateTime.Now;

            ClusterNodeHelper.UpdateRbeTimestamp(currentTime);

            var nodes = NodeRepo.All().Where(e => e.Type == Contracts.Enums.NodeType.Server && e.Id != ClusterNodeHelper.CurrentNode.Id).ToList();

            if (nodes.Count > 0)
            {
                var rules = System.IO.File.ReadAllBytes(RuleHolder.Instance.RulePath(context));
                var base64 = Convert.ToBase64String(rules);

                foreach (var node in nodes)
                {
                    NotifyNode(node, context, base64, currentTime);
                }
            }
        }

        /// <summary>
        /// Posts JSON to /api/UpdateRules at the node's Ip through UnsecureRestClient. Execute runs
        /// on a started task that nothing waits on, so the action returns before peers answer, and
        /// their responses or errors are not seen here.
        /// </summary>
        private void NotifyNode(ClusterNode node, RuleContext context, string content, DateTime currentTime)
        {
            var client = new UnsecureRestClient(node.Ip);
            var request = new RestRequest("/api/UpdateRules", Method.POST) { RequestFormat = DataFormat.Json };

            var param = new {
                content = content,
                context = context,
                currTimestamp = currentTime.Ticks
            };

            request.AddObject(param);

            Task.Factory.StartNew(() => client.Execute(request));
        }
    }
}
