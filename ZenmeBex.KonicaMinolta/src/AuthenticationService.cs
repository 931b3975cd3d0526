/*
 * Answers the requests that the SDK's AuthServer raises for the devices. The constructor builds
 * the server from the configuration and attaches one handler per event, and Start and Stop run the
 * server. A login request is turned into a dictionary of panel inputs, device address and card
 * number, and the data provider resolves that dictionary to a user. A card that matches no user
 * can switch the panel to the card assignment screen, whose inputs depend on what the device
 * allows. Logout, credit return and counter ticket return each end the session through the data
 * provider, and counter notifications are accounted as copy jobs. The UserAuthenticate,
 * RevertLoggedUser and GetUserLoginById events connect the service to whatever owns it.
 */
namespace ZenmeBex.KonicaMinolta
{
    using NLog;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.KonicaMinolta.Base;
    using ZenmeBex.KonicaMinolta.DataLoader;
    using ZenmeBex.KonicaMinolta.Exceptions;
    using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
    using KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade;
    using System;
    using System.Linq;
    using System.Net.Mail;
    using System.Text;

    public class AuthenticationService : LocalizableService, IKonicaMinoltaService
    {
        /// <summary>
        /// The user is null when a device connects (see OnDeviceConnectConfirm) and is the
        /// authenticated user after a login; mac is the MAC address that the SDK reports for the
        /// device.
        /// </summary>
        public delegate void OnUserAuthenticateDelegate(User user, string mac);
        /// <summary>
        /// Raised with the device's MAC address when the panel sends an ODID value on a screen
        /// without an id, instead of credentials.
        /// </summary>
        public delegate void RevertUser(string mac);
        #region Events
        public event OnUserAuthenticateDelegate UserAuthenticate;
        /// <summary>
        /// Revert LoggedUser usercode
        /// </summary>
        public event RevertUser RevertLoggedUser;
        #endregion
        #region Logger
        readonly Logger _log = LogManager.GetCurrentClassLogger();
        #endregion
        #region Properties
        /// <summary>
        /// Maps a user id to the login that is shown as the user's name; OnUserAuthenticate calls
        /// it with the ODID value parsed as a long.
        /// </summary>
        public delegate string UserLoginById(long id);

        /// <summary>
        /// Gets or sets authentication server.
        /// </summary>
        private AuthServer AuthenticationServer { get; set; }

        /// <summary>
        /// Gets or sets data provider.
        /// </summary>
        private IDataProvider DataProvider { get; set; }
        public event UserLoginById GetUserLoginById;

        /// <summary>
        /// Gets or sets configuration.
        /// </summary>
        private KmConfiguration Configuration { get; set; }

        #endregion
        #region Constructors
        /// <summary>
        /// The server takes SSL, port and certificate path from the configuration, and every
        /// handler is attached here, so all are in place before Start begins the service.
        /// </summary>
        public AuthenticationService(IDataProvider provider, Localization localization, KmConfiguration config) : base(localization)
        {
            this.DataProvider = provider;
            this.Configuration = config;
            this.AuthenticationServer = new AuthServer
            {
                Ssl = config.Ssl,
                Port = config.Port,
                CertificateFilePath = config.Certificate
            };
            this.AuthenticationServer.DeviceConnectConfirm += this.OnDeviceConnectConfirm;
            this.AuthenticationServer.UserAuthenticate += this.OnUserAuthenticate;
            this.AuthenticationServer.FunctionLimitationRequest += this.OnFunctionLimitationRequest;
            this.AuthenticationServer.ChargeSettingRequest += this.OnChargeSettingRequest;
            this.AuthenticationServer.CreditRequest += this.OnCreditRequest;
            this.AuthenticationServer.StartupRequest += this.OnStartupRequest;
            this.AuthenticationServer.LogoutNotify += this.OnLogoutNotify;
            this.AuthenticationServer.CreditReturn += this.OnCreditReturn;
            this.AuthenticationServer.CounterTicketRequest += OnCounterTicketRequest;
            this.AuthenticationServer.CounterTicketReturn += OnCounterTicketReturn;
            this.AuthenticationServer.CounterNotify += this.OnCounterNotify;
            this.AuthenticationServer.UserRegistrationScreenRequest += OnUserRegistrationScreenRequest;
            this.AuthenticationServer.UserRegistrationScreenItemsRequest += this.OnUserRegistrationScreenItemsRequest;
        }

        /// <summary>
        /// Accepts every counter ticket request and enables only its Total counter; nothing is
        /// checked against the user.
        /// </summary>
        private void OnCounterTicketRequest(object sender, CounterTicketRequestEventArgs e)
        {
            _log.Trace("CounterTicketRequest");
            e.Response.CounterTicket.Total.Enabled = true;
            e.Response.Result = true;
        }

        /// <summary>
        /// Chooses the inputs of the card assignment screen from the device's settings. PIN wins
        /// over login and password when both are allowed, and with neither the response fails with
        /// a message. Result is set to true first, so only the error path turns it false.
        /// </summary>
        private void OnUserRegistrationScreenItemsRequest(object sender, UserRegistrationScreenItemsRequestEventArgs e)
        {
            e.Response.Result = true;
            Device device = this.DataProvider.Device(this.Ip(e));
            if (device.AllowCardAssignmentByPin())
            {
                e.Response.InputControls.Add(Setup.ControlsFactory.Pin(true));
            }
            else if (device.AllowCardAssignmentByLogin())
            {
                e.Response.InputControls.Add(Setup.ControlsFactory.Login(true));
                e.Response.InputControls.Add(Setup.ControlsFactory.Password(true));
            }
            else
            {
                MarkResponseWithError(e.Response, this.T(e.Request.Language, "Card assignment is not available!"));
            }
        }

        /// <summary>
        /// Gives the card assignment screen with the id "ASSIGN" and its message and title in the
        /// panel's language; its input controls are supplied separately by
        /// OnUserRegistrationScreenItemsRequest.
        /// </summary>
        private void OnUserRegistrationScreenRequest(object sender, UserRegistrationScreenRequestEventArgs e)
        {
            e.Response.Result = true;
            PanelLanguage language = e.Request.Language;
            e.Response.UserRegistrationScreen = new KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens.UserRegistrationScreen("ASSIGN", this.T(language, "Enter your credentials"), this.T(language, "Card assignment"));

        }

        /// <summary>
        /// Logs every counter of the notification at Trace level, turns the request into a Copy job
        /// through CopyConverter and hands that job to the data provider for accounting.
        /// </summary>
        private void OnCounterNotify(object sender, CounterNotifyEvetArgs e)
        {
            var counter = e.Request.Counter;
            _log.Trace("Counter notify from {0}", e.IPAddress);
            // The placeholders interleave normal and large counts in argument order. In the copy
            // line, {2}, {4}, {6} and {8} are bi-color, black, full color and single color, and
            // {3}, {5}, {7} and {9} are their large counts. The print line follows the same
            // pattern from {12}.
            this._log.Trace("Counters: {0}\n" +
                            "ColorTotal: {1}\n" +
                            "Copy: {2}, {4}, {6}, {8} = {10} Large: {3}, {5}, {7}, {9} = {11}\n" +
                            "Print: {12}, {14}, {16} = {18} Large {13}, {15}, {17} = {19}\n" +
                            "Print sheets = {20}, Prints = {21}",
                e.Request.CounterID,
                counter.ColorTotal,

                counter.CopyBiColor, counter.CopyBiColorLarge, counter.CopyBlack, counter.CopyBlackLarge,
                counter.CopyFullColor, counter.CopyFullColorLarge, counter.CopySingleColor, counter.CopySingleColorLarge,
                counter.CopyTotal, counter.CopyTotalLarge,

                counter.PrintBiColor, counter.PrintBiColorLarge, counter.PrintBlack, counter.PrintBlackLarge,
                counter.PrintFullColor, counter.PrintFullColorLarge, counter.PrintTotal, counter.PrintTotalLarge,
                counter.PrintSheets, counter.Prints);
            this._log.Trace("Scan: {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}",
                counter.ScanFaxPrint, counter.ScanFaxPrintLarge, counter.ScanFaxPrintBlack, counter.ScanFaxPrintBlackLarge,
                counter.ScanFaxPrintFullColor, counter.ScanFaxPrintFullColorLarge, counter.ScanFaxScans, counter.ScanFaxScansLarge);
            this._log.Trace("Duplex: {0}, barva {1}, mono: {2}, originals: {3}, total: {4}", counter.DuplexTotal,
                counter.ColorTotal, counter.MonochromeTotal, counter.Originals, counter.Total);
            this._log.Trace("Counter: {0}", counter);
            Copy job = CopyConverter.FromCounterNotify(e.Request);
            // The device carries only the sender's IP, so the data provider has nothing else to
            // identify the device by.
            job.Device = new Device { Ip = e.IPAddress };
            this.DataProvider.Account(job);
            e.Response.Result = true;
        }
        /// <summary>
        /// Raises UserAuthenticate with a null user to tell subscribers that a device connected.
        /// The connection is then confirmed only when the data provider finds a device for the
        /// request's address.
        /// </summary>
        private void OnDeviceConnectConfirm(object sender, DeviceConnectConfirmEventArgs e)
        {
            this._log.Trace("DeviceConnectConfirm {0}", e.MacAddress);

            //Notify that we have new device connected.
            if (this.UserAuthenticate != null)
            {
                this.UserAuthenticate.Invoke(null, e.MacAddress);
            }

            var device = this.DataProvider.Device(this.Ip(e));
            e.Response.Result = device != null;

        }

        /// <summary>
        /// There are two paths. On a screen without an id, an ODID value is taken as the user id
        /// and completes the login without the data provider. Otherwise the panel inputs, the
        /// address and any card number go to DataProvider.Authenticate. A found user completes the
        /// login, an unknown card may start card assignment, and every other outcome fails with a
        /// translated message.
        /// </summary>
        private void OnUserAuthenticate(object sender, UserAuthenticateEventArgs e)
        {
            _log.Trace("UserAuthenticate {0}", e.Request.AuthenticationScreen.ScreenID);
            // Result starts true. Each failure goes through MarkResponseWithError, which sets it
            // to false, and each of those paths returns or ends the method.
            e.Response.Result = true;
            if (string.IsNullOrEmpty(e.Request.AuthenticationScreen.ScreenID))
            {
                // A null value here falls through to the normal credential handling below.
                var value = e.Request.AuthenticationScreen.InputControlValues["ODID"];
                if (value != null)
                {
                    e.Response.Completion = true;
                    // The ODID value must be a decimal integer, since long.Parse throws otherwise;
                    // UserName comes from the GetUserLoginById subscriber.
                    e.Response.User = new UserInfo
                    {

                        UserID = value.Value,
                        UserName = this.GetUserLoginById.Invoke(long.Parse(value.Value))

                    };

                    // Subscribers get the device's MAC address, and the method returns before the
                    // data provider is consulted.
                    this.RevertLoggedUser(e.MacAddress);
                    return;
                }

            }
            var ip = this.Ip(e);
            // Control ids become keys and the entered texts become values, for example { "Login":
            // "user1", "Password": "..." }. The ids are the credential names from
            // ControlTypeHelper.Id, and ToDictionary throws on duplicate control ids.
            var inputs =
                e.Request.AuthenticationScreen.InputControlValues.Cast<KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.InputControlValue>()
                    .ToDictionary(x => x.ControlID, x => x.Value);
            // "Ip" is written after the panel inputs and replaces any input with that id, so the
            // data provider always sees the requesting address.
            inputs["Ip"] = ip;
            Device device = this.DataProvider.Device(ip);
            // When a card was read, its number goes in under "Card" and the missing-information
            // check is skipped, so a card login needs no typed input.
            if (e.Request.CardType != AuthenticationDeviceCardType.NoneCard)
            {

                inputs["Card"] = ReadCardNumber(e.Request.AuthenticationData);

            }
            else
            {
                // Login-and-password devices need both fields to be non-empty, and PIN devices
                // need the PIN. Devices with other methods pass this check unchanged.
                if (            //missing information
                    (device.AuthenticationMethod == AuthenticationMethods.LoginAndPassword
                         && (string.IsNullOrEmpty(inputs[Setup.ControlTypeHelper.Id(Setup.ControlType.Login)])
                               || string.IsNullOrEmpty(inputs[Setup.ControlTypeHelper.Id(Setup.ControlType.Password)])))
                        || ((device.AuthenticationMethod == AuthenticationMethods.Pin)
                            && String.IsNullOrEmpty(inputs[Setup.ControlTypeHelper.Id(Setup.ControlType.PinCode)])))
                {

                    MarkResponseWithError(e.Response, this.T(e.Request.Language, "Login error\\Missing required information!"));

                    return;
                }
            }
            try
            {
                // A null user means the inputs matched nobody; an AuthenticationException means
                // the provider rejected the login with a reason.
                User user = this.DataProvider.Authenticate(inputs);
                if (user != null)
                {
                    // Notify that we have a new user calling service
                    if (this.UserAuthenticate != null)
                    {
                        // Subscribers learn of the login before the response is filled in.
                        this.UserAuthenticate.Invoke(user, e.MacAddress);
                    }

                    UserInfo ui = ConversionHelper.ToUserInfo(user);
                    this._log.Info("Logged user {0} ({1}) on {2}.", ui.UserName, ui.UserID, this.Ip(e));
                    e.Response.Completion = true;
                    e.Response.User = ui;
                }
                else
                {
                    // A card that matches no user starts card assignment when the device allows
                    // any form of it. ChangeUserRegistrationScreen is set while Result stays true
                    // and Completion is not set.
                    if (e.Request.CardType != AuthenticationDeviceCardType.NoneCard)
                    {

                        if (device.AllowCardAssignment())
                        {
                            e.Response.ChangeUserRegistrationScreen = true;
                            this._log.Info("Starting card assignment for card {0}", inputs["Card"]);
                        }
                        else
                        {
                            MarkResponseWithError(e.Response, this.T(e.Request.Language, "Login error\\Unknown card!"));
                        }
                    }
                    else
                    {
                        // Credentials that match nobody get a message asking the user to check
                        // them.
                        MarkResponseWithError(e.Response, this.T(e.Request.Language, "Login error\\Please check your credentials!"));
                    }
                }
            }
            catch (AuthenticationException ex)
            {
                // The message joins the translated "Login error" and the translated exception
                // message with a backslash, in the same form as the other error texts.
                MarkResponseWithError(e.Response, string.Format("{0}\\{1}",
                    this.T(e.Request.Language, "Login error"), this.T(e.Request.Language, ex.Message)));
            }
        }

        /// <summary>
        /// Sets both fields together so the panel gets a failed result with a reason; every failure
        /// path above uses it.
        /// </summary>
        private static void MarkResponseWithError(KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests.AuthDevResponse response, string msg)
        {
            response.Result = false;
            response.ErrorMessage = msg;
        }

        /// <summary>
        /// Reads the whole stream into one buffer sized by its Length. Only bytes from 20 to 126
        /// are kept, and the ASCII text is trimmed. For example, the bytes '1', '2', '3', 13, 10
        /// lose 13 and 10, which are below 20, and give "123".
        /// </summary>
        private static string ReadCardNumber(System.IO.Stream authenticationData)
        {
            var buffer = new byte[authenticationData.Length];
            authenticationData.Read(buffer, 0, buffer.Length);
            //take only ascii characters
            return Encoding.ASCII.GetString(buffer.Where(e => e >= 20 && e < 127).ToArray()).Trim();
        }

        /// <summary>
        /// Counter ticket return, credit return and logout notify each end the session the same
        /// way. UserID is parsed as a long and passed with the device address to
        /// DataProvider.Logout. Result is true even when the logout fails, which is only logged.
        /// </summary>
        private void OnCounterTicketReturn(object sender, CounterTicketReturnEventArgs e)
        {
            this._log.Debug("Counter ticket return on {0}.", this.Ip(e));
            e.Response.Result = true;
            bool logout = this.DataProvider.Logout(long.Parse(e.Request.UserID), this.Ip(e));
            this._log.Debug("Logout on {0} was{1} successful.", this.Ip(e), logout ? string.Empty : "n't");
        }

        /// <summary>
        /// Same logout steps as OnCounterTicketReturn.
        /// </summary>
        private void OnCreditReturn(object sender, CreditReturnEventArgs e)
        {
            this._log.Debug("Credit return on {0}.", this.Ip(e));
            e.Response.Result = true;
            bool logout = this.DataProvider.Logout(long.Parse(e.Request.UserID), this.Ip(e));
            this._log.Debug("Logout on {0} was{1} successful.", this.Ip(e), logout ? string.Empty : "n't");
        }

        /// <summary>
        /// Same logout steps as OnCounterTicketReturn.
        /// </summary>
        private void OnLogoutNotify(object sender, LogoutNotifyEventArgs e)
        {
            this._log.Debug("Logout notify on {0}.", this.Ip(e));
            e.Response.Result = true;
            bool logout = this.DataProvider.Logout(long.Parse(e.Request.UserID), this.Ip(e));
            this._log.Debug("Logout on {0} was{1} successful.", this.Ip(e), logout ? string.Empty : "n't");
        }

        /// <summary>
        /// Gives every device the same panel defaults: black buttons, copy as the default function,
        /// English and metric units. It also opens the application that Installer registers under
        /// AppInfo.PrintApplication.Id.
        /// </summary>
        private void OnStartupRequest(object sender, StartupRequestEventArgs e)
        {
            _log.Trace("StartupRequest");
            e.Response.Result = true;
            e.Response.MyPanel.ButtonColor = ButtonColorType.Black;
            e.Response.MyPanel.DefaultFunction = DefaultFunctionType.CopyFunction;
            e.Response.MyPanel.Language = PanelLanguage.English;
            e.Response.MyPanel.MeasurementUnit = MeasurementUnitType.Metric;
            e.Response.DefaultApplication.Enabled = true;
            e.Response.DefaultApplication.OpenAPIApplicationName = Setup.AppInfo.PrintApplication.Id;
        }

        /// <summary>
        /// Accepted without any check against the user.
        /// </summary>
        private void OnCreditRequest(object sender, CreditRequestEventArgs e)
        {
            _log.Trace("CreditRequest");
            e.Response.Result = true;
        }

        /// <summary>
        /// Accepted without any check against the user.
        /// </summary>
        private void OnChargeSettingRequest(object sender, ChargeSettingRequestEventArgs e)
        {
            _log.Trace("ChargeSettingRequest");
            e.Response.Result = true;
        }

        /// <summary>
        /// Maps the user's Copy, Print, Scan and Color rights onto the device permissions. Color
        /// copy and color print need Color together with Copy or Print, and the scan-related
        /// permissions follow Scan. Fax, box, web browser, USB reading, mobile reception, print
        /// send and manual address input are set to true whatever the user's rights. For example,
        /// Print and Scan without Color allow monochrome printing and scanning but no color
        /// printing.
        /// </summary>
        private void OnFunctionLimitationRequest(object sender, FunctionLimitationRequestEventArgs e)
        {

            this._log.Trace("FunctionLimitationRequest {0} / {1}", e.Request.UserID, e.Request.BaseObject.User.ID);
            // UserID must parse as a long; the data provider returns the access flags for that
            // user.
            var info = this.DataProvider.Access(long.Parse(e.Request.UserID));
            e.Response.Result = true;
            e.Response.FunctionLimitation.AllowCopy = info.Copy;
            e.Response.FunctionLimitation.AllowMonochromePrint = info.Print;
            e.Response.FunctionLimitation.AllowColorPrint = info.Print && info.Color;
            e.Response.FunctionLimitation.AllowPrint = info.Print;
            e.Response.FunctionLimitation.AllowScan = info.Scan;
            e.Response.FunctionLimitation.AllowColorSend = info.Scan;
            e.Response.FunctionLimitation.AllowScanToUsb = info.Scan;
            e.Response.FunctionLimitation.AllowAddressManualInput = true;
            e.Response.FunctionLimitation.AllowBox = true;
            e.Response.FunctionLimitation.AllowFax = true;
            e.Response.FunctionLimitation.AllowMobileReception = true;
            e.Response.FunctionLimitation.AllowPrintSend = true;
            e.Response.FunctionLimitation.AllowUsbMemoryReading = true;
            e.Response.FunctionLimitation.AllowWebBrowser = true;
            e.Response.FunctionLimitation.ColorLimitation.AllowCopy = info.Copy && info.Color;
            e.Response.FunctionLimitation.ColorLimitation.AllowPrint = info.Print && info.Color;
            e.Response.FunctionLimitation.ColorLimitation.AllowScan = info.Scan;
            e.Response.FunctionLimitation.ColorLimitation.AllowFax = true;
            e.Response.FunctionLimitation.ColorLimitation.AllowPrintSend = info.Print && info.Color;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Starts authentication service.
        /// </summary>
        public void Start()
        {
            // The handlers were attached in the constructor, so requests can be answered as soon
            // as the service runs.
            this.AuthenticationServer.StartService();
        }

        /// <summary>
        /// Stops authentication service.
        /// </summary>
        public void Stop()
        {
            this.AuthenticationServer.StopService();
        }
        #endregion
    }
}
