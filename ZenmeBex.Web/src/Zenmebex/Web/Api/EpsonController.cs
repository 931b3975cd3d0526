/*
 * Handles polling calls from a device found by the caller's IP. It asks the device which data
 * sections changed, fetches each section and passes it to a handler. The handlers update
 * card-login handshakes, save job-log entries as copies, confirm scans or switch the device
 * screen. Post sets the _device and _layer fields that every handler reads, so handlers only run
 * inside a Post call. Handshakes are shared per device IP through AuthHelper, and the last job-log
 * number is kept on the device record between polls.
 */
using System;
using System.Linq;
using System.Text;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Epson;
using NLog;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;
using JobState = ZenmeBex.Contracts.Entities.JobState;

namespace ZenmeBex.Web.Api
{

    public class EpsonController : BaseApiController
    {
        private IAuthenticationService _authService;
        private IDeviceRepository _deviceRepo;
        private ICopyRepository _copyRepo;
        private IJobRepository _jobRepo;
        private IGroupRepository _groupRepo;
        private IProjectRepository _projectRepo;
        private IEventLogService _eventService;

        public EpsonController(IAuthenticationService authenticationService, IDeviceRepository deviceRepo, ICopyRepository copyRepo, IJobRepository jobRepo, IGroupRepository groupRepo, IProjectRepository projectRepo, IEventLogService eventService)
        {
            this._authService = authenticationService;
            this._deviceRepo = deviceRepo;
            this._copyRepo = copyRepo;
            this._jobRepo = jobRepo;
            this._groupRepo = groupRepo;
            this._projectRepo = projectRepo;
            this._eventService = eventService;
        }

        private Logger _log = LogManager.GetCurrentClassLogger();
        private Device _device;
        private EpsonLayer _layer;

        public void Get()
        {
            // GET does the same work as POST, and its result is discarded.
            Post();
        }

        public bool Post()
        {
            _device = _deviceRepo.GetByIp(this.ClientIp());
            if (_device == null) return false;

            _layer = new EpsonLayer(_device);

            CheckForUpdateResponse response = _layer.CheckForUpdate();
            if (response == null || response.error != Error.none)
            {
                _log.Warn("Error while requesting device {0}: {1}", _device, response?.error);
                // A failed or empty update check is logged but still returns true, while an
                // exception during section processing returns false.
                return true;
            }

            // Sections are handled in the order the device reports them, and an exception in one
            // stops the rest of them.
            foreach (var section in response.changed_section)
            {
                try
                {
                    GetDeviceDataRequest request = new GetDeviceDataRequest(section);
                    // Only the job log is fetched incrementally. A stored number of 41 asks for 42
                    // onward, and a device with no number asks from 1.
                    if (section == Section.job_log)
                    {
                        // row numbers start at 1
                        request.sequential_number = _device.SequentialNumber() + 1;
                    }

                    GetDeviceDataResponse data = _layer.GetDeviceData(request);
                    if (data != null)
                    {
                        switch (section)
                        {
                            case Section.authorization:
                                ProcessAuthorization(data.authorization);
                                break;
                            case Section.idcard_state:
                                ProcessCardLogin(data.idcard_state);
                                break;
                            case Section.job_log:
                                ProcessJobLog(data.job_log);
                                break;
                            case Section.query_operation:
                                ProcessQueryOperation(data.query_operation);
                                break;  
                            case Section.device_state:
                                ProcessDeviceState(data.device_state);
                                break;
                            default:
                                ProcessOtherData(data);
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e, string.Format("Error while processing epson request {0}..", section));
                    return false;
                }
            }


            return true;
        }

        private void ProcessDeviceState(DeviceState state)
        {
            AuthenticationHandshake handshake = AuthHelper.Get(_device.Ip);
            if (handshake == null) return;
            // This only ever clears the flag and never sets it: it stays true while the scanner is
            // not idle and becomes false once the scanner reports idle.
            if (handshake.IsDeviceBusy)
                handshake.IsDeviceBusy = state.scanner != State.idle;
        }

        private void ProcessQueryOperation(QueryOperation query)
        {
            // A continuation query is answered with ConfirmScan(false), and an empty query ends
            // the scan and releases the busy flag.
            if (query.scan_query == "continuation")
            {
                _layer.ConfirmScan(false);
            }
            else if (String.IsNullOrEmpty(query.scan_query)) // scan ended
            {
                AuthenticationHandshake handshake = AuthHelper.Get(_device.Ip);
                if (handshake != null) handshake.IsDeviceBusy = false;
            }
            else
            {
                _log.Warn("Received unexpected scan query: " + query.scan_query);
            }
        }

        private void ProcessOtherData(GetDeviceDataResponse data)
        {
        }

        private void ProcessJobLog(JobLog[] data)
        {
            // The highest number is tracked even for entries that don't convert to a copy, so
            // those entries are not fetched again.
            int maxSequentialNumber = 0;
            foreach (JobLog log in data)
            {
                Copy copy = EpsonDataConverter.ToCopy(log);
                if (copy != null)
                {
                    copy.Device = _device;
                    var controller = new CopyController(_copyRepo, _authService.UserRepo(), _deviceRepo, _projectRepo);
                    controller.Post(copy);
                }
                if (log.sequential_number > maxSequentialNumber)
                {
                    maxSequentialNumber = log.sequential_number;
                }
            }

            // For entries 42 to 45 the device is saved with 45. An empty batch, or one whose
            // numbers are all zero, leaves the device record untouched.
            if (maxSequentialNumber > 0)
            {
                _device.SequentialNumber(maxSequentialNumber);
                _deviceRepo.Update(_device);
            }
        }

        private void ProcessAuthorization(Authorization data)
        {
            // print_all is shown for logged_out and for any other state, and only logged_in can
            // switch to idcard_waiting.
            Screen screen = Screen.print_all;
            if (data.state == State.logged_in)
            {
                // A handshake may not exist for this IP when the device reports logged_in. With
                // no handshake the idcard_waiting screen is shown.
                screen = (AuthHelper.Get(_device.Ip)?.State
                    == AuthenticationState.PrintAllPrompt)
                    ? Screen.print_all : Screen.idcard_waiting;
            }
            else if (data.state == State.logged_out)
            {
                AuthHelper.Remove(_device.Ip);
            }
            _layer.ChangeScreen(screen);
        }

        private void ProcessCardLogin(IdCardState data)
        {
            if (string.IsNullOrEmpty(data.card_value))
            {
                _log.Warn("Card number is empty!");
                return;
            }
            // The card value arrives as Base64 and is decoded to ASCII text to give the card
            // number.
            string cardNumber = Encoding.ASCII.GetString(Convert.FromBase64String(data.card_value));
            AuthenticationHandshake handshake = AuthHelper.Get(_device.Ip);
            // If this IP has no handshake, a new one is created. Reading the same card again on an
            // authenticated handshake logs it out remotely, and a different card goes on to a new
            // login.
            if (handshake == null)
            {
                handshake = AuthHelper.Create(_device);
            }
            else if (handshake.State == AuthenticationState.Authenticated)
            {
                if (handshake.CardId == cardNumber)
                {
                    _layer.RemoteLogout(handshake);
                    return;
                }
            }

            // When IsCardAndXxxLogin holds, the card is only recorded and the handshake is set to
            // InProgress, with no card login here.
            if (handshake.IsCardAndXxxLogin())
            {
                handshake.CardId = cardNumber;
                handshake.State = AuthenticationState.InProgress;
                return;
            }

            Credential cardCredential = new Credential(CredentialType.Card, cardNumber);
            User user = _authService.Login(cardCredential);
            if (user != null)
            {
                handshake.User = user;
                handshake.State = AuthenticationState.Authenticated;
                handshake.AuthenticatedAt = DateTime.Now;
                handshake.CardId = cardNumber;
                // Access rights come from evaluating the user against the group with id 1.
                GroupEvaluate eval = new GroupEvaluate(user, _groupRepo.Get((long)1));
                handshake.AccessInfo = eval.ToAccessInfo();
                _layer.Authorize(handshake);

                bool useSharedSpooler = StaticHolder.Configuration.Print.UseSharedSpooler;
                // If the user has waiting jobs and the device allows printing, the handshake moves
                // to PrintAllPrompt, which ProcessAuthorization shows as print_all. This path
                // returns before the card-login event is written.
                if (_jobRepo.Get(useSharedSpooler, user, JobState.Waiting).Count() > 0 && handshake.Device.AllowPrint())
                {
                    handshake.State = AuthenticationState.PrintAllPrompt;
                    return;
                }

                EventLogBuilder eventBuilder = _eventService.Builder(Contracts.Enums.EventSource.CardLogin, Contracts.Enums.EventLevel.Info)
                    .Device(_device)
                    .User(user)
                    .Node(ClusterNodeHelper.CurrentNode.Id)
                    .Value(cardNumber);

                _eventService.Create(eventBuilder.Build());
            }
            else
            {
                // try card assignment
                if (_device.AllowCardAssignment())
                {
                    handshake.User = null;
                    handshake.State = AuthenticationState.CardAssignment;
                    handshake.CardId = cardNumber;
                    _layer.ChangeScreen(Screen.card_assignment);
                }
            }
        }
    }

}
