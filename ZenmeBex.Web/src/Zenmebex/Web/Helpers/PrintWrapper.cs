/*
 * Prints jobs on a device and records each print as a Copy, and a rule engine decides per job
 * whether to reject, redirect, save a preview or change print options. Callers either print a
 * fixed list with PrintJob or PrintJobs, or run StartQueue on a worker thread and feed it with
 * AddJob. Each of these paths marks jobs Processing, calls InitChecker on the default printer,
 * runs PrintAndAccount per job and ends with Finish. PrintAndAccount builds the rule context,
 * saves the copy, picks the target printer and delivers by web service, IPP, LPR, JetDirect or a
 * REST call to the job's source host. OnSuccess and OnFail close each copy through that printer's
 * completion checker, which accounts the copy or removes it.
 */
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers.Xerox;
using ZenmeBex.Web.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using CopyState = ZenmeBex.Contracts.Enums.CopyState;
using Dto = ZenmeBex.Contracts.Dto;

namespace ZenmeBex.Web.Helpers
{
    public class PrintWrapper
    {
        private readonly NLog.Logger _log;
        private readonly PrinterInfo _defaultPrinter;
        /// <summary>
        /// Printers reached through rule redirects, cached by device id so each is created and
        /// initialized once and finished together with the default printer.
        /// </summary>
        private readonly IList<PrinterInfo> _otherPrinters;
        /// <summary>
        /// Pending queue work; the queue object is also the lock that StartQueue, ContinueQueue and
        /// AddJob share.
        /// </summary>
        private readonly Queue<PrintTask> _tasks;
        /// <summary>
        /// Consecutive empty polls of the queue; the queue stops once this reaches 5 with nothing
        /// queued, and AddJob resets it to 0.
        /// </summary>
        private int _emptyAttempts;
        /// <summary>
        /// Signalled by AddJob so that a waiting queue loop wakes before its one-second timeout.
        /// </summary>
        private AutoResetEvent _waitHandle;
        /// <summary>
        /// When true, each copy is charged to its job's owner; the constructor that takes a user
        /// sets it false so that one fixed user is charged.
        /// </summary>
        private bool _useJobOwner;

        /// <summary>
        /// Throws when the device does not allow printing and its license is not ZenmeBex. Both
        /// parts must hold for the exception.
        /// </summary>
        public PrintWrapper(UnitOfWork uow, Device device)
        {
            _log = NLog.LogManager.GetCurrentClassLogger();
            _otherPrinters = new List<PrinterInfo>();
            _tasks = new Queue<PrintTask>();
            _waitHandle = new AutoResetEvent(false);

            _useJobOwner = true;

            if (!device.AllowPrint() && device.License != MfpLicense.Full)
            {
                _log.Warn("Attempt to print on unlicensed device {0}", device);
                throw new Exception("Unlicensed device.");
            }

            Running = true;

            CopyRepo = uow.CopyRepo;
            JobRepo = uow.JobRepo;
            DeviceRepo = uow.DeviceRepo;
            UserRepo = uow.UserRepo;

            // Estimate rules price the analyzed job with the device's price list, so a device
            // passed in without one is reloaded from the repository with PriceList included and
            // matched by Id.
            if (device.PriceList == null && Rules.RuleHolder.Instance.HasEstimatedCondition())
            {
                device = DeviceRepo.All(true, e => e.PriceList).First(e => e.Id == device.Id);
            }

            _defaultPrinter = new PrinterInfo(device);
        }

        /// <summary>
        /// Prints every job as the given user instead of each job's owner; the license check and
        /// setup of the other constructor run first.
        /// </summary>
        public PrintWrapper(UnitOfWork uow, User user, Device device)
            : this(uow, device)
        {
            _useJobOwner = false;
            User = user;
        }

        private ICopyRepository CopyRepo { get; set; }
        private IJobRepository JobRepo { get; set; }
        private IDeviceRepository DeviceRepo { get; set; }
        private IUserRepository UserRepo { get; set; }

        private User User { get; set; }
        public bool Running { get; set; }

        /// <summary>
        /// Rule context of the job being printed; SavePreviewByServer reads its SavePreview value
        /// as the destination id.
        /// </summary>
        private Rules.BeforePrintRuleContext _context;

        /// <summary>
        /// Loops until the queue drains: it dequeues under the lock, waits up to one second when
        /// the queue is empty and otherwise prints the task, and an error in one job is logged so
        /// the loop keeps going. Example: with no AddJob calls the loop sees five empty polls,
        /// about five seconds, and then stops and finishes the checkers.
        /// </summary>
        public void StartQueue()
        {
            _log.Info("Starting direct queue for device {0}", _defaultPrinter.Device);
            _defaultPrinter.InitChecker();

            while (ContinueQueue())
            {
                PrintTask task;
                lock (_tasks)
                {
                    task = _tasks.Count > 0 ? _tasks.Dequeue() : null;
                    if (task == null) _emptyAttempts++;
                }

                if (task == null)
                {
                    _waitHandle.WaitOne(TimeSpan.FromSeconds(1));
                    continue;
                }

                try
                {
                    // Each queued job is printed and accounted as its own owner, unless the user is fixed.
                    if (_useJobOwner) User = task.Job.Owner;
                    SwitchToProcessing(task.Job);
                    PrintAndAccount(task.Job, task.PrintOptions);
                }
                catch (Exception e)
                {
                    _log.Error(e, "Error during printing ..");
                }
            }

            // Finish closes the checkers of the default printer and of any redirect printers used
            // while the queue ran.
            Running = false;
            Finish();
            _log.Info("Finnishing direct queue for device {0}", _defaultPrinter.Device);
        }

        /// <summary>
        /// Decides under the same lock as AddJob, so a job enqueued during this check is either
        /// counted here or refused by AddJob because Running is now false.
        /// </summary>
        private bool ContinueQueue()
        {
            lock (_tasks)
            {
                if (_tasks.Count > 0 || _emptyAttempts < 5) return true;
                Running = false;
                return false;
            }
        }

        /// <summary>
        /// Loads the job by id and appends it to the running queue. Returns false when the queue
        /// has already stopped or an exception occurs, and an exception also sets Running to false
        /// so that later calls are refused.
        /// </summary>
        public bool AddJob(long id, Ipp.PrintOptions po)
        {
            try
            {
                Job job = JobRepo.Get(id);
                _log.Info("Adding job {0} to direct queue", job.Title);
                lock (_tasks)
                {
                    if (!Running) return false;
                    _tasks.Enqueue(new PrintTask(job, po));
                    // Resetting the count gives the loop another five empty polls after this job
                    // before it stops.
                    _emptyAttempts = 0;
                }
                _waitHandle.Set();
                return true;
            }
            catch (Exception e)
            {
                _log.Warn(e, "Enqueue of job to existing direct queue wasn't possible.");
                Running = false;
                return false;
            }
        }

        /// <summary>
        /// Marks all jobs Processing before any is printed, then prints them in list order with the
        /// same options and finishes the checkers.
        /// </summary>
        public void PrintJobs(IList<Job> jobs, Ipp.PrintOptions options = null)
        {
            SwitchToProcessing(jobs.ToArray());
            _defaultPrinter.InitChecker();

            foreach (Job job in jobs)
            {
                PrintAndAccount(job, options);
            }
            Finish();
        }

        public void PrintJob(Job job, Ipp.PrintOptions options)
        {
            SwitchToProcessing(job);
            _defaultPrinter.InitChecker();
            PrintAndAccount(job, options);
            Finish();
        }

        private void SwitchToProcessing(params Job[] jobs)
        {
            foreach (var job in jobs)
            {
                job.State = JobState.Processing;
                JobRepo.Update(job);
            }
        }

        /// <summary>
        /// Returns Consumption.Empty unless the job's data is on a local or shared spooler and the
        /// analyzer returns an accounting. DataFile points at the spooler path only for the
        /// analysis and then gets its earlier value back.
        /// </summary>
        private Dto.Consumption Estimate(Job job, PriceList priceList)
        {
            Dto.Consumption estimate = Dto.Consumption.Empty;
            if (job.Source.IsNullOrLocalOrSharedSpooler())
            {
                var analyzer = new JobAnalyzer();
                string backup = job.DataFile;
                job.DataFile = job.SpoolerPath();
                Accounting accounting = analyzer.Analyze(job);
                if (accounting != null)
                {
                    _log.Info("Analyzing job for RBE estimate. Found: {0} ({1}, {2}) pages.", accounting.Sheets, accounting.BlackwhiteImpression, accounting.StandardColourImpression);                    
                    if (priceList != null) accounting.ApplyPricelist(priceList);
                    estimate = new Dto.Consumption(accounting);
                }
                else
                {
                    _log.Warn("Analysis of job wasn't successful. Cannot estimate number of printed pages.");
                }
                job.DataFile = backup;
            }
            else
            {
                _log.Error("RBE: Job estimate is not available for remote jobs!");
            }
            return estimate;
        }

        /// <summary>
        /// Handles one job from start to end: rules, copy record, target printer, delivery and
        /// accounting. The checker of whichever printer is chosen must already be initialized.
        /// </summary>
        private void PrintAndAccount(Job job, Ipp.PrintOptions options)
        {
            PrinterInfo printer = _defaultPrinter;

            // Repeats the owner switch done in StartQueue, so PrintJob and PrintJobs also charge
            // each job's owner.
            if (_useJobOwner)
            {
                User = job.Owner;
            }

            //test RBE and prepare print options
            _context = new Rules.BeforePrintRuleContext
            {
                User = User,
                Device = printer.Device,
                Consumption = Rules.RuleHolder.Instance.HasConsumptionCondition() ? UserRepo.GetMonthConsumption(User) : Dto.Consumption.Empty,
                Estimate = Rules.RuleHolder.Instance.HasEstimatedCondition() ? Estimate(job, printer.Device.PriceList) : Dto.Consumption.Empty,
                PrintOptions = options != null ? options.Clone() : new Ipp.PrintOptions(),
                Job = job
            };

            // Consumption and the estimate are computed only when some rule uses them, because the
            // estimate runs the job analyzer; null options give the rules a new default
            // PrintOptions. Rule actions set the Reject, RedirectToDevice, SavePreview and
            // PrintOptions values that are read below.
            Rules.RuleHolder.Instance.Execute(_context);

            // Reloads the job with Project included to get its project; First throws if no job
            // with this id is found.
            Project project = JobRepo.All(e => e.Project).First(e => e.Id == job.Id).Project;

            if (project != null)
            {
                _log.Debug("Accounting to project {0}", project);
            }

            //prepare copy
            var copy = new Copy
            {
                Device = printer.Device,
                Job = job,
                User = User,
                Started = DateTime.Now,
                State = CopyState.Printing,
                Type = JobType.Copy,
                Project = project
            };

            // The copy is saved before the reject check, so a rejected print is still recorded,
            // and before the preview task, which sends copy.Id.
            CopyRepo.Update(copy);

            if (_context.SavePreview > 0)
            {
                // The preview request runs as a separate task and does not hold up printing.
                System.Threading.Tasks.Task.Factory.StartNew(() => SavePreview(copy));
            }

            // A rejected job ends here with the copy Canceled and the job Cancelled, before any
            // printer is contacted or any checker prepared.
            if (_context.Reject)
            {
                copy.State = CopyState.Canceled;
                copy.Reason = "Rejected by Rule Based Engine";
                copy.Job.State = JobState.Cancelled;
                CopyRepo.Update(copy);
                _log.Warn("Printing has been rejected by RBE.");
                return;
            }

            //define target printer
            if (_context.RedirectToDevice > 0)
            {
                // A positive RedirectToDevice is a device id. Its printer comes from the cache, or
                // is loaded, initialized and cached, so later jobs redirected to the same device
                // reuse its checker.
                PrinterInfo redirectPrinter = _otherPrinters.FirstOrDefault(e => e.Id == _context.RedirectToDevice);

                if (redirectPrinter == null)
                {
                    redirectPrinter = new PrinterInfo(DeviceRepo.Get(_context.RedirectToDevice, true));
                    redirectPrinter.InitChecker();
                    _otherPrinters.Add(redirectPrinter);
                }
                _log.Info("Redirecting job {0} from device {1} to device {2}", job.Title, printer.Device.Name, redirectPrinter.Device.Name);
                printer = redirectPrinter;
                // The copy record names the device that actually prints.
                copy.Device = printer.Device;
            }

            var device = printer.Device;
            var checker = printer.Checker;

            _log.Debug("Printing job ({0}, {1} (copy id: {2})) by user {3} on device {4}.", job.Id, job.Title, copy.Id, User.UserName, device.Name);

            // Prepare runs on the final printer's checker before delivery; OnSuccess later
            // accounts the copy there and OnFail removes it.
            checker.Prepare(copy);

            // Web-service delivery is tried first, whatever the job's source, and a non-empty id
            // returned from the device counts as success.
            if (printer.SelectedDelivery == Contracts.Enums.DeliveryType.Ws)
            {
                string id = XeroxProxy.DeliverPrintJob(device, copy, _context.PrintOptions);
                if (!string.IsNullOrEmpty(id))
                {
                    // A job that came from a printing node also makes that node get told which
                    // device printed it.
                    if(copy.Job.Source.Type == NodeType.PrintingNode)
                    {
                        NotifyPrintNode(device, copy.Job.Source);
                    }

                    OnSuccess(checker, id, copy);
                }
                else
                {
                    OnFail(checker, copy);
                }
                return;
            }

            // Jobs on a local or shared spooler are sent from here using the spooler path as the
            // data file; jobs from any other source are handed to their source host.
            if (job.Source.IsNullOrLocalOrSharedSpooler())
            {
                job.DataFile = job.SpoolerPath();

                if (printer.SelectedDelivery.SupportsIpp())
                {
                    var waitHandle = new AutoResetEvent(false);
                    int attempts = 0;

                    // Makes up to five tries and waits attempts² seconds before each, which is 0,
                    // 1, 4, 9 and 16 s. A success, an error that is not retried, or 20 minutes
                    // with no callback sets attempts to 10 and ends the loop.
                    while (attempts < 5)
                    {
                        if (attempts > 0)
                        {
                            _log.Warn("Device {0} is busy.. try again after {1}s", device, (attempts * attempts));
                        }

                        Thread.Sleep(attempts * attempts * 1000);

                        // Each callback sets the handle so that WaitOne returns; the success
                        // callback accounts the copy with the id the print call reports.
                        Ipp.IppHelper.Print(copy, device, _context.PrintOptions, true, (string id) =>
                        {
                            OnSuccess(checker, id, copy);
                            attempts = 10;
                            waitHandle.Set();
                        }, (string error, int code) =>
                        {
                            // Only error codes 1284 to 1287 add a try, and any other code fails at
                            // once. Example: code 1285 on the fifth try raises attempts to 5, so
                            // OnFail runs with that error.
                            attempts = code >= 1284 && code <= 1287 ? ++attempts : 10;
                            if (attempts >= 5)
                            {
                                OnFail(checker, copy, error);
                            }
                            waitHandle.Set();
                        });

                        if (!waitHandle.WaitOne(TimeSpan.FromMinutes(20)))
                        {
                            _log.Warn("Timeout (20m) during printing...  (copy id: {0})!", copy.Id);
                            attempts = 10;
                        }
                    }

                    return;
                }

                // LPR and JetDirect report no job id, so "-" tells OnSuccess to keep the copy's
                // name, and the copy is saved after accounting.
                if (printer.SelectedDelivery == Contracts.Enums.DeliveryType.Lpr)
                {
                    try
                    {
                        Ipp.LprWrapper.Print(copy, _context.PrintOptions);
                        OnSuccess(checker, "-", copy);
                        CopyRepo.Update(copy);
                    }
                    catch (Exception e)
                    {
                        OnFail(checker, copy, e.Message);
                    }

                    return;
                }

                // A delivery that is not web service, not IPP-capable and not LPR falls back to
                // JetDirect.
                try
                {
                    Ipp.JetDirect.Print(copy, _context.PrintOptions);
                    OnSuccess(checker, "-", copy);
                    CopyRepo.Update(copy);
                }
                catch (Exception e)
                {
                    OnFail(checker, copy, e.Message);
                }
            }
            else
            {
                PrintRemotely(copy, _context.PrintOptions, printer);
            }
        }

        /// <summary>
        /// Posts the device's address, name, vendor and delivery type to the source node; an
        /// exception is only logged, so the print result stands.
        /// </summary>
        private void NotifyPrintNode(Device device, ClusterNode source)
        {
            var client = new UnsecureRestClient(source.Ip);
            var request = new RestSharp.RestRequest("XeroxPrint", RestSharp.Method.POST);

            request.AddParameter("Ip", device.Ip);
            request.AddParameter("PreferSsl", device.PreferSsl);
            request.AddParameter("Name", device.Name);
            request.AddParameter("Vendor", device.Vendor);
            request.AddParameter("DeliveryType", device.DeliveryType);

            try
            {
                var response = client.Execute(request);
                _log.Debug("Notify Xerox Print on {0} with result {1} and {2}", source.Ip, response.StatusCode, response.Content);
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during notify Xerox print on remote server ({0}).", source.Ip);
            }
        }

        /// <summary>
        /// Asks the job's source host to print through its Remote/Print endpoint, sending the
        /// options and the copy's device, user and job fields as request parameters. Status 200
        /// counts as success with the id from the response body; any other status fails the copy
        /// with the status code and description, and an exception fails it with the exception's
        /// message.
        /// </summary>
        private void PrintRemotely(Copy copy, Ipp.PrintOptions options, PrinterInfo printer)
        {
            var client = new UnsecureRestClient(copy.Job.Source.Ip);
            var request = new RestSharp.RestRequest("Remote/Print", RestSharp.Method.POST);

            request.Timeout = 900000; // print on remote computer can take 15 min
            if (options != null) request.AddObject(options);
            request.AddParameter("copy.Id", copy.Id);
            request.AddParameter("copy.Device.Ip", copy.Device.Ip);
            request.AddParameter("copy.Device.PreferSsl", copy.Device.PreferSsl);
            request.AddParameter("copy.Device.Name", copy.Device.Name);
            request.AddParameter("copy.Device.Vendor", copy.Device.Vendor);
            // The delivery type is taken from the printer's selected delivery rather than from the
            // device record.
            request.AddParameter("copy.Device.DeliveryType", printer.SelectedDelivery);
            request.AddParameter("copy.User.Id", copy.User.Id);
            request.AddParameter("copy.User.Name", copy.User.Name);
            request.AddParameter("copy.User.Surname", copy.User.Surname);
            request.AddParameter("copy.Job.Title", copy.Job.Title);
            request.AddParameter("copy.Job.DataFile", copy.Job.DataFile);

            try
            {
                var response = client.Execute<IdResponse>(request);
                if (response.StatusCode == System.Net.HttpStatusCode.OK) // 200 OK
                {
                    OnSuccess(printer.Checker, response.Data.Id, copy);
                    CopyRepo.Update(copy);
                }
                else
                {
                    OnFail(printer.Checker, copy, String.Format("{0}: {1}", response.StatusCode, response.StatusDescription));
                }
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during requesting print on remote server ({0}).", copy.Job.Source.Ip);
                OnFail(printer.Checker, copy, e.Message);
            }
        }

        /// <summary>
        /// Shortens DataFile to its file name, keeps an empty or "-" id from replacing the copy's
        /// name, and then accounts the copy on the checker.
        /// </summary>
        private void OnSuccess(IJobCompletedChecker checker, string id, Copy copy)
        {
            TrimDataFile(copy.Job);

            if (!string.IsNullOrEmpty(id) && id != "-")
            {
                copy.Name = id;
            }

            checker.Account(copy);
        }

        /// <summary>
        /// Keeps the text after the last backslash, so C:\spool\a.prn becomes a.prn. A path with no
        /// backslash, or whose first backslash is at index 0, is left unchanged.
        /// </summary>
        private void TrimDataFile(Job job)
        {
            if (job.DataFile.IndexOf('\\') > 0)
            {
                job.DataFile = job.DataFile.Substring(job.DataFile.LastIndexOf('\\') + 1);
            }
        }

        /// <summary>
        /// Only jobs whose source is a Server get a preview; print nodes and other source types are
        /// only logged.
        /// </summary>
        private void SavePreview(Copy copy)
        {
            Job job = copy.Job;
            var source = job.Source;

            if (source.Type == NodeType.Server)
            {
                SavePreviewByServer(copy);
            }
            else if (source.Type == NodeType.PrintingNode)
            {
                _log.Warn("Save preview on Print Node is not supported!");
            }
            else
            {
                _log.Error("Unknown source type!");
            }
        }

        /// <summary>
        /// Asks the source server to store the copy's preview under the destination id from the
        /// current rule context; errors are only logged.
        /// </summary>
        private void SavePreviewByServer(Copy copy)
        {
            var client = new UnsecureRestClient(copy.Job.Source.Ip);
            var request = new RestSharp.RestRequest("api/SavePreview");

            request.AddParameter("copyId", copy.Id);
            request.AddParameter("destinationId", _context.SavePreview);

            try
            {
                var response = client.Execute<IdResponse>(request);
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during storing job preview (copy id: {0}).", copy.Id);
            }
        }

        /// <summary>
        /// Removes the copy from the checker, marks it Error with the message as its Reason,
        /// cancels its job and saves the copy. An exception on the way is logged and swallowed, so
        /// it does not reach the delivery branch that called this.
        /// </summary>
        private void OnFail(IJobCompletedChecker checker, Copy copy, string error = null)
        {
            try
            {
                if (!String.IsNullOrEmpty(error))
                {
                    _log.Error("Print wasn't delivered. Problem during error handling {0}.", error);
                }

                TrimDataFile(copy.Job);

                checker.Remove(copy);

                copy.Finished = DateTime.Now;
                copy.State = CopyState.Error;
                copy.Reason = error;
                copy.Job.State = JobState.Cancelled;

                CopyRepo.Update(copy);
            }
            catch (Exception e)
            {
                _log.Error(e, "Print wasn't delivered. Problem during error handling.");
            }
        }

        /// <summary>
        /// Finishes the default printer's checker and the checker of each cached redirect printer;
        /// each print path calls this once after its jobs.
        /// </summary>
        private void Finish()
        {
            _defaultPrinter.Checker.Finish();
            foreach (var printer in _otherPrinters)
            {
                printer.Checker.Finish();
            }
        }
    }
}
