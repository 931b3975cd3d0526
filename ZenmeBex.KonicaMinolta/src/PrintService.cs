/*
 * Runs a pull-print server for device panels through the Konica Minolta OpenAPI SDK and answers
 * its requests from an IDataProvider. The constructor builds one PullPrintServer from
 * KmConfiguration and attaches a private handler to each server event it uses; Start and Stop only
 * switch that server on and off. A panel session begins in OnSessionBegin, which stores a Session
 * under the SDK session ID, and later handlers look that session up for its language and its
 * stored directory list. Directories are shown as controls named Q0, Q1, … by list position, and
 * those IDs come back in panel, print-object, delete and job-start requests, where they are parsed
 * back into list indexes; job IDs travel the same way from info buttons into the bitmap detail
 * screen. User and device lookups are delegated to the CurrentlyLoggedUser and CurrentlyUsedDevice
 * events, which are raised without null checks and so need subscribers before Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;
using KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;
using KONICAMINOLTA.OpenAPISDK.UtilityLibrary.Convert;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using ZenmeBex.KonicaMinolta.Base;
using ZenmeBex.KonicaMinolta.DataLoader;

namespace ZenmeBex.KonicaMinolta
{
    /// <summary>
    /// Holds one PullPrintServer and one session table for the whole service; screen texts are
    /// built with T using the Language stored in each Session.
    /// </summary>
    public class PrintService : LocalizableService, IKonicaMinoltaService
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Signature of the user lookup this class raises: OnDirectoryScreenItemsRequest passes
        /// only the MAC address, while OnApplicationAuthenticate also passes the login name and the
        /// result of Ip(e).
        /// </summary>
        public delegate User CurrentUser(string mac, string login = null, string ip = null);

        /// <summary>
        /// Signature of the device lookup; OnSessionEnd reads DeviceAuthentication from the
        /// returned Device and treats a null result as no device.
        /// </summary>
        public delegate Device CurrentDevice(string ip);

        /// <summary>
        /// Signature of the end notification raised from OnSessionEnd with the panel's MAC and IP
        /// address.
        /// </summary>
        public delegate void OnApplicationEnd(string mac, string ip);
        
        /// <summary>
        /// Sets up the session table, keeps the provider and configuration, and wires the server
        /// events; nothing is listening until Start calls StartService.
        /// </summary>
        public PrintService(IDataProvider provider, Localization localization, KmConfiguration config) : base(localization)
        {
            // Entries are added only in OnSessionBegin and removed only in OnSessionEnd; every
            // other handler indexes this dictionary directly, so a request for an unknown session
            // ID throws KeyNotFoundException.
            Sessions = new Dictionary<string, Session>();
            Configuration = config;
            DataProvider = provider;
            // Transport settings (SSL flag, port and certificate path) are taken from config when
            // the server object is built.
            PullPrintServer = new PullPrintServer
            {
                Ssl = config.Ssl,
                Port = config.Port,
                CertificateFilePath = config.Certificate
            };
            // Handlers are attached before the server is started, so no request can arrive
            // unhandled; those that only trace and set Result = true acknowledge requests for
            // screens this service does not build.
            PullPrintServer.SessionBegin += OnSessionBegin;
            PullPrintServer.PrintSettingRequest += OnPrintSettingRequest;
            PullPrintServer.PrintLimitNotify += OnPrintLimitNotify;
            PullPrintServer.ApplicationAuthenticate += OnApplicationAuthenticate;
            PullPrintServer.InitialPanelScreenRequest += OnInitialPanelScreenRequest;
            PullPrintServer.DirectoryScreenItemsRequest += OnDirectoryScreenItemsRequest;
            PullPrintServer.PanelScreenRequest += OnPanelScreenRequest;
            PullPrintServer.PrintObjectScreenItemsRequest += OnPrintObjectScreenItemsRequest;
            PullPrintServer.PrintObjectDelete += OnPrintObjectDelete;
            PullPrintServer.JobStart += OnJobStart;
            PullPrintServer.BitmapScreenItemsRequest += OnBitmapScreenItemsRequest;
            PullPrintServer.SessionEnd += OnSessionEnd;
            PullPrintServer.ApplicationAuthenticateWithScreen += OnApplicationAuthenticateWithScreen;
            PullPrintServer.AuthenticationScreenItemsRequest += OnAuthenticationScreenItemsRequest;
            PullPrintServer.CustomSettingScreenClose += OnCustomSettingScreenClose;
            PullPrintServer.CustomSettingScreenItemsRequest += OnCustomSettingScreenItemsRequest;
            PullPrintServer.InputControlValidate += OnInputControlValidate;
            PullPrintServer.MessageScreenItemsRequest += OnMessageScreenItemsRequest;
            PullPrintServer.PanelDialogClose += OnPanelDialogClose;
            PullPrintServer.PanelDialogItemsRequest += OnPanelDialogItemsRequest;
            PullPrintServer.PanelDialogRequest += OnPanelDialogRequest;
            PullPrintServer.PanelScreenValidate += OnPanelScreenValidate;
            PullPrintServer.SearchSelectionListItemsRequest += OnSearchSelectionListItemsRequest;
            PullPrintServer.SelectionListItemsRequest += OnSelectionListItemsRequest;
            PullPrintServer.ServerStatusScreenItemsRequest += OnServerStatusScreenItemsRequest;
            PullPrintServer.WebServiceAccessInfoWithOptionalScreen += OnWebServiceAccessInfoWithOptionalScreen;
            PullPrintServer.WebServicesAccessInfoScreenItemsRequest += OnWebServicesAccessInfoScreenItemsRequest;
            PullPrintServer.JobStatusNotify += OnJobStatusNotify;
        }
        
        private KmConfiguration Configuration { get; set; }
        private PullPrintServer PullPrintServer { get; set; }
        
        private IDataProvider DataProvider { get; set; }
        /// <summary>
        /// Keyed by the SDK session ID; each Session carries the panel language and the directory
        /// list whose positions the Q-numbered control IDs refer to.
        /// </summary>
        private IDictionary<string, Session> Sessions { get; set; }

        /// <summary>
        /// Invoked directly by OnDirectoryScreenItemsRequest and OnApplicationAuthenticate; the
        /// returned User's Id becomes the UserID string that later delete and print handlers parse
        /// back with long.Parse.
        /// </summary>
        public event CurrentUser CurrentlyLoggedUser;
        
        /// <summary>
        /// Invoked by OnSessionBegin, which ignores the result, and by OnSessionEnd, which uses it
        /// to decide whether OnEnd is raised.
        /// </summary>
        public event CurrentDevice CurrentlyUsedDevice;
        
        /// <summary>
        /// Raised from OnSessionEnd only when a device was found for the IP address and its
        /// DeviceAuthentication flag is false.
        /// </summary>
        public event OnApplicationEnd OnEnd;

        /// <summary>
        /// Status notifications are only traced; no response field is written.
        /// </summary>
        private void OnJobStatusNotify(object sender, JobStatusNotifyEventArgs e)
        {
            _log.Trace("OnJobStatusNotify");
        }

        /// <summary>
        /// Acknowledges the request with Result = true and adds no items, the same pattern used by
        /// the stub handlers that follow.
        /// </summary>
        private void OnWebServicesAccessInfoScreenItemsRequest(object sender, WebServicesAccessInfoScreenItemsEventArgs e)
        {
            _log.Trace("OnWebServicesAccessInfoScreenItemsRequest");
            e.Response.Result = true;
        }

        private void OnWebServiceAccessInfoWithOptionalScreen(object sender, WebServiceAccessInfoWithOptionalScreenEventArgs e)
        {
            _log.Trace("OnWebServiceAccessInfoWithOptionalScreen");
            e.Response.Result = true;
        }

        private void OnServerStatusScreenItemsRequest(object sender, ServerStatusScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnServerStatusScreenItemsRequest");
            e.Response.Result = true;
        }

        private void OnSelectionListItemsRequest(object sender, SelectionListItemsRequestEventArgs e)
        {
            _log.Trace("OnSelectionListItemsRequest");
            e.Response.Result = true;
        }

        private void OnSearchSelectionListItemsRequest(object sender, SearchSelectionListItemsRequestEventArgs e)
        {
            _log.Trace("OnSearchSelectionListItemsRequest");
            e.Response.Result = true;
        }

        private void OnPanelScreenValidate(object sender, PanelScreenValidateEventArgs e)
        {
            _log.Trace("OnPanelScreenValidate");
            e.Response.Result = true;
        }

        private void OnPanelDialogRequest(object sender, PanelDialogRequestEventArgs e)
        {
            _log.Trace("OnPanelDialogRequest");
            e.Response.Result = true;
        }

        private void OnPanelDialogItemsRequest(object sender, PanelDialogItemsRequestEventArgs e)
        {
            _log.Trace("OnPanelDialogItemsRequest");
            e.Response.Result = true;
        }

        /// <summary>
        /// Dialog close is only traced; nothing is written to the response.
        /// </summary>
        private void OnPanelDialogClose(object sender, PanelDialogCloseEventArgs e)
        {
            _log.Trace("OnPanelDialogClose");
        }

        private void OnMessageScreenItemsRequest(object sender, MessageScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnMessageScreenItemsRequest");
            e.Response.Result = true;
        }

        private void OnInputControlValidate(object sender, InputControlValidateEventArgs e)
        {
            _log.Trace("OnInputControlValidate");
            e.Response.Result = true;
        }

        private void OnCustomSettingScreenItemsRequest(object sender, CustomSettingScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnCustomSettingScreenItemsRequest");
            e.Response.Result = true;
        }

        private void OnCustomSettingScreenClose(object sender, CustomSettingScreenCloseEventArgs e)
        {
            _log.Trace("OnCustomSettingScreenClose");
            e.Response.Result = true;
        }

        private void OnAuthenticationScreenItemsRequest(object sender, AuthenticationScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnAuthenticationScreenItemsRequest");
            e.Response.Result = true;
        }

        private void OnApplicationAuthenticateWithScreen(object sender, ApplicationAuthenticateWithScreenEventArgs e)
        {
            _log.Trace("OnApplicationAuthenticateWithScreen");
            e.Response.Result = true;
        }

        /// <summary>
        /// Deletes jobs either for a whole directory or for the selected print objects; Result is
        /// set to true only when the provider call returns true and is otherwise left as the SDK
        /// supplied it.
        /// </summary>
        private void OnPrintObjectDelete(object sender, PrintObjectDeleteEventArgs e)
        {
            _log.Trace("OnPrintObjectDelete");
            // SelectAll removes every job in one directory, identified by its state and ID;
            // otherwise only the explicitly selected job IDs are passed on.
            if (e.Request.SelectAll)
            {
                var directory = e.Request.DirectoryNode;
                _log.Info("Print all for {0}", directory);
                // Keeps only the text after the last "Q"; for example a node ending in "Q2,"
                // becomes "2,", and the loop below trims it to "2", selecting Directories[2].
                directory = directory.Substring(directory.LastIndexOf("Q", StringComparison.Ordinal) + 1);
                // Strips every trailing comma, not just one, so "2,," also ends as "2".
                while (directory.EndsWith(","))
                {
                    directory = directory.Substring(0, directory.Length - 1);
                }
                // int.Parse throws if the remaining text is not a plain number, and the index must
                // fall inside the directory list stored by the most recent
                // OnDirectoryScreenItemsRequest for this session.
                var i = int.Parse(directory);
                var printDirectory = Sessions[e.Request.SessionID].Directories[i];
                _log.Info("Removing jobs from {0} ({1})", printDirectory.Name, printDirectory.Id);
                // UserID is the string OnApplicationAuthenticate built from user.Id, parsed back
                // to long; a non-numeric value throws before DeleteAll is called.
                if (
                    DataProvider.DeleteAll(long.Parse(e.Request.UserID), printDirectory.State,
                        printDirectory.Id))
                {
                    _log.Trace("Remove request was successful.");
                    e.Response.Result = true;
                }
            }
            else {
                // Each selected ID is the job.Id string set in OnPrintObjectScreenItemsRequest;
                // the Select is lazy, so the IDs are parsed when Delete enumerates them.
                var jobs = e.Request.SelectedPrintObjects.Cast<SelectedPrintObject>().Select(x => long.Parse(x.ID));
                if (DataProvider.Delete(long.Parse(e.Request.UserID), jobs))
                {
                    _log.Trace("Remove request was successful.");
                    e.Response.Result = true;
                }
            }
        }

        /// <summary>
        /// Fills the detail screen of one job with a text summary and, when a preview file exists
        /// and can be converted, a bitmap image.
        /// </summary>
        private void OnBitmapScreenItemsRequest(object sender, BitmapScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnBitmapScreenItemsRequest");
            var session = Sessions[e.Request.SessionID];
            // ScreenID is the numeric control ID of an info button, which
            // OnPrintObjectScreenItemsRequest set to the job ID, so it is parsed directly as the
            // job ID.
            var jobId = int.Parse(e.Request.ScreenID);
            // Result is set before the lookups, so an exception from Detail or Preview escapes the
            // handler with Result already true.
            e.Response.Result = true;
            var job = DataProvider.Detail(jobId);
            // The three labelled lines (title, received time, PDL) are joined with two backslash
            // characters each, since "\\\\" in a regular interpolated string yields two
            // backslashes.
            e.Response.Text =
                $"{T(session.Language, "Title")}: {job.Title}\\\\{T(session.Language, "Received")}: {job.Received}\\\\{
                T(session.Language, "Pdl")}: {job.Pdl}";
            // Preview returns an empty string when there is no preview, in which case only the
            // text is sent and no FileStream is set.
            var file = DataProvider.Preview(jobId);
            if (file != string.Empty)
            {
                var converter = new BitmapConverter();
                // Files the converter cannot handle also leave the response without an image.
                if (converter.CanConvert(file))
                {
                    var tmpFile = file + ".tmp";
                    // The cast assumes Convert returns a MemoryStream; its bytes are copied into
                    // an array of the stream's length and then written to the temp file.
                    var mem = (MemoryStream) converter.Convert(file);
                    var bitmaps = new byte[mem.Length];
                    mem.Read(bitmaps, 0, (int) mem.Length);
                    File.WriteAllBytes(tmpFile, bitmaps);
                    // The response gets a read stream over the temp file.
                    e.Response.FileStream = File.OpenRead(tmpFile);
                }
            }
        }

        private void OnPrintLimitNotify(object sender, PrintLimitNotifyEventArgs e)
        {
            _log.Trace("OnPrintLimitNotify");
            e.Response.Result = true;
        }

        /// <summary>
        /// Answers the print-settings request with a fixed menu: each setting group gets
        /// visibility, edit permission, the options offered and a default, built identically for
        /// every request.
        /// </summary>
        private void OnPrintSettingRequest(object sender, PrintSettingRequestEventArgs e)
        {
            _log.Trace("OnPrintSettingRequest");
            e.Response.Result = true;
            // Copies, Duplex, Punch, Staple, Color and PaperFold are shown and editable;
            // CopyProtect, DateStamp, OutputStyle, OutputTray and PageStamp are hidden and not
            // editable.
            e.Response.PrintSetting.Enabled = true;
            e.Response.PrintSetting.Copies.Visible = true;
            e.Response.PrintSetting.Copies.AllowEdit = true;
            // One copy, one-sided printing, no punch and automatic colour selection are the
            // defaults the panel starts from.
            e.Response.PrintSetting.Copies.Count = 1;
            e.Response.PrintSetting.Duplex.Visible = true;
            e.Response.PrintSetting.Duplex.AllowEdit = true;
            e.Response.PrintSetting.Duplex.Selectable.Duplex = true;
            e.Response.PrintSetting.Duplex.Selectable.Simplex = true;
            e.Response.PrintSetting.Duplex.Default = PrintDuplexType.OneSide;
            e.Response.PrintSetting.Punch.Visible = true;
            e.Response.PrintSetting.Punch.AllowEdit = true;
            e.Response.PrintSetting.Punch.Selectable.Off = true;
            e.Response.PrintSetting.Punch.Selectable.On = true;
            e.Response.PrintSetting.Punch.Selectable.TwoHole = true;
            e.Response.PrintSetting.Punch.Selectable.ThreeHole = true;
            e.Response.PrintSetting.Punch.Selectable.FourHole = true;
            e.Response.PrintSetting.Punch.Default = PrintPunchType.Off;
            e.Response.PrintSetting.Staple.Visible = true;
            e.Response.PrintSetting.Staple.AllowEdit = true;
            e.Response.PrintSetting.Staple.Selectable.Off = true;
            e.Response.PrintSetting.Staple.Selectable.On = true;
            e.Response.PrintSetting.Staple.Selectable.Center = true;
            e.Response.PrintSetting.Staple.Selectable.Left = true;
            e.Response.PrintSetting.Staple.Selectable.Right = true;
            e.Response.PrintSetting.Staple.Selectable.Side = true;
            e.Response.PrintSetting.Color.Visible = true;
            e.Response.PrintSetting.Color.AllowEdit = true;
            e.Response.PrintSetting.Color.Selectable.Color = true;
            e.Response.PrintSetting.Color.Selectable.Monochrome = true;
            e.Response.PrintSetting.Color.Default = PrintColorType.AutoColorOrMonochrome;
            // Copy protection is hidden and locked, yet every sub-option and default below is
            // still filled in, so the response carries a complete CopyProtect block.
            e.Response.PrintSetting.CopyProtect.Visible = false;
            e.Response.PrintSetting.CopyProtect.AllowEdit = false;
            e.Response.PrintSetting.CopyProtect.Selectable.Off = true;
            e.Response.PrintSetting.CopyProtect.Selectable.On = true;
            e.Response.PrintSetting.CopyProtect.Default = PrintOnOffType.Off;
            e.Response.PrintSetting.CopyProtect.CopyGuard.Selectable.Off = true;
            e.Response.PrintSetting.CopyProtect.CopyGuard.Selectable.On = true;
            e.Response.PrintSetting.CopyProtect.CopyGuard.Default = PrintOnOffType.Off;
            e.Response.PrintSetting.CopyProtect.Detail.Effect.Default =
                PrintCopyProtectEffectType.Emboss_medium_contrast;
            e.Response.PrintSetting.CopyProtect.Detail.Color.Default = PrintCopyProtectColorType.Auto;
            e.Response.PrintSetting.CopyProtect.Detail.TextSize.Default = PrintCopyProtectTextSizeType.Low;
            e.Response.PrintSetting.CopyProtect.Detail.Density.Default = PrintCopyProtectDensityType.Low;
            e.Response.PrintSetting.CopyProtect.Detail.Contrast.Default = PrintCopyProtectContrastType.Low;
            e.Response.PrintSetting.CopyProtect.Detail.Composition.Default =
                PrintCopyProtectCompositionType.Background_only;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Beam = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Chain = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Circle = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Diamond = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Fan = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Stripe = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Sunflower = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Selectable.Wave = true;
            e.Response.PrintSetting.CopyProtect.Detail.Background.Default = PrintCopyProtectBackgroundType.Diamond;
            e.Response.PrintSetting.CopyProtect.PasswordCopy.Selectable.Off = true;
            e.Response.PrintSetting.CopyProtect.PasswordCopy.Selectable.On = true;
            e.Response.PrintSetting.CopyProtect.PasswordCopy.Password = "Password";
            e.Response.PrintSetting.CopyProtect.PasswordCopy.Default = PrintOnOffType.Off;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.Date = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.DistributionNumber = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.JobNumber = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.Off = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.Preset = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.SerialNumber = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.Space = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.Time = true;
            e.Response.PrintSetting.CopyProtect.Pattern.Selectable.UserRegisterd = true;
            // Pattern takes a list of defaults rather than a single value, so Off is added to
            // Defaults instead of assigned.
            e.Response.PrintSetting.CopyProtect.Pattern.Defaults.Add(PrintCopyProtectPatternType.Off);
            e.Response.PrintSetting.CopyProtect.Pattern.Angle.Default = PrintCopyProtectAngleType.Horizontal;
            e.Response.PrintSetting.CopyProtect.Pattern.DateFormat.Selectable.dMMMyyyy = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DateFormat.Selectable.dMyy = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DateFormat.Selectable.Mdyy = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DateFormat.Selectable.MMMdyyyy = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DateFormat.Selectable.yyMd = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DateFormat.Default = PrintDateFormatType.yyMd;
            e.Response.PrintSetting.CopyProtect.Pattern.DistributionNumber.Selectable.NumberOnly = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DistributionNumber.Selectable.PutZerosInFront = true;
            e.Response.PrintSetting.CopyProtect.Pattern.DistributionNumber.Default =
                PrintCopyProtectDistributionNumberType.NumberOnly;
            e.Response.PrintSetting.CopyProtect.Pattern.DistributionNumber.Number = 1;
            e.Response.PrintSetting.CopyProtect.Pattern.PresetStamp.UserRegisteredStampIndex = new[] {1, 2, 3};
            e.Response.PrintSetting.CopyProtect.Pattern.PresetStamp.Default =
                PrintCopyProtectPresetStampType.Void_and_copy;
            e.Response.PrintSetting.CopyProtect.Pattern.TimeFormat.Selectable.hm = true;
            e.Response.PrintSetting.CopyProtect.Pattern.TimeFormat.Selectable.Hm = true;
            e.Response.PrintSetting.CopyProtect.Pattern.TimeFormat.Selectable.NotDisplay = true;
            e.Response.PrintSetting.CopyProtect.Pattern.TimeFormat.Default = PrintTimeFormatType.NotDisplay;
            // Date stamp is hidden and locked like copy protection, with colour, format, pages,
            // position and time options still populated.
            e.Response.PrintSetting.DateStamp.Visible = false;
            e.Response.PrintSetting.DateStamp.AllowEdit = false;
            e.Response.PrintSetting.DateStamp.Selectable.Off = true;
            e.Response.PrintSetting.DateStamp.Selectable.On = true;
            e.Response.PrintSetting.DateStamp.Default = PrintOnOffType.Off;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Black = true;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Blue = true;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Cyan = true;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Green = true;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Magenta = true;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Red = true;
            e.Response.PrintSetting.DateStamp.Color.Selectable.Yellow = true;
            e.Response.PrintSetting.DateStamp.Color.Default = PrintStampColorType.Black;
            e.Response.PrintSetting.DateStamp.DateFormat.Selectable.dMMMyyyy = true;
            e.Response.PrintSetting.DateStamp.DateFormat.Selectable.dMyy = true;
            e.Response.PrintSetting.DateStamp.DateFormat.Selectable.Mdyy = true;
            e.Response.PrintSetting.DateStamp.DateFormat.Selectable.MMMdyyyy = true;
            e.Response.PrintSetting.DateStamp.DateFormat.Selectable.yyMd = true;
            e.Response.PrintSetting.DateStamp.DateFormat.Default = PrintDateFormatType.yyMd;
            e.Response.PrintSetting.DateStamp.Pages.Selectable.AllPages = true;
            e.Response.PrintSetting.DateStamp.Pages.Selectable.FistPageOnly = true;
            e.Response.PrintSetting.DateStamp.Pages.Default = PrintDateStampPagesType.AllPages;
            e.Response.PrintSetting.DateStamp.Position.Selectable.Bottom = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.BottomLeft = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.BottomRight = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.Center = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.Left = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.Right = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.Top = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.TopLeft = true;
            e.Response.PrintSetting.DateStamp.Position.Selectable.TopRight = true;
            e.Response.PrintSetting.DateStamp.Position.Default = PrintStampPositionType.BottomLeft;
            e.Response.PrintSetting.DateStamp.TimeFormat.Selectable.hm = true;
            e.Response.PrintSetting.DateStamp.TimeFormat.Selectable.Hm = true;
            e.Response.PrintSetting.DateStamp.TimeFormat.Selectable.NotDisplay = true;
            e.Response.PrintSetting.DateStamp.TimeFormat.Default = PrintTimeFormatType.NotDisplay;
            // Output style and tray are hidden with fixed defaults and no selectable options.
            e.Response.PrintSetting.OutputStyle.Visible = false;
            e.Response.PrintSetting.OutputStyle.AllowEdit = false;
            e.Response.PrintSetting.OutputStyle.Default = PrintOutputStyleType.PrintJob;
            e.Response.PrintSetting.OutputTray.Visible = false;
            e.Response.PrintSetting.OutputTray.AllowEdit = false;
            e.Response.PrintSetting.OutputTray.Default = PrintOutputTrayType.Tray2;
            // Page stamp is hidden and locked; its options and defaults are filled the same way as
            // the date stamp's.
            e.Response.PrintSetting.PageStamp.Visible = false;
            e.Response.PrintSetting.PageStamp.AllowEdit = false;
            e.Response.PrintSetting.PageStamp.Selectable.Off = true;
            e.Response.PrintSetting.PageStamp.Selectable.On = true;
            e.Response.PrintSetting.PageStamp.Default = PrintOnOffType.Off;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Black = true;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Blue = true;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Cyan = true;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Green = true;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Magenta = true;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Red = true;
            e.Response.PrintSetting.PageStamp.Color.Selectable.Yellow = true;
            e.Response.PrintSetting.PageStamp.Color.Default = PrintStampColorType.Black;
            e.Response.PrintSetting.PageStamp.CoverSheet.Selectable.BackOnly = true;
            e.Response.PrintSetting.PageStamp.CoverSheet.Selectable.FrontAndBack = true;
            e.Response.PrintSetting.PageStamp.CoverSheet.Selectable.NotPrint = true;
            e.Response.PrintSetting.PageStamp.CoverSheet.Default = PrintPageStampCoverSheetType.BackOnly;
            e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type1 = true;
            e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type2 = true;
            e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type3 = true;
            e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type4 = true;
            e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type5 = true;
            e.Response.PrintSetting.PageStamp.NumberType.Default = PrintPageStampNumberType.Type1;
            e.Response.PrintSetting.PageStamp.Position.Selectable.Bottom = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.BottomLeft = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.BottomRight = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.Center = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.Left = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.Right = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.Top = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.TopLeft = true;
            e.Response.PrintSetting.PageStamp.Position.Selectable.TopRight = true;
            e.Response.PrintSetting.PageStamp.Position.Default = PrintStampPositionType.BottomRight;
            // Paper folding is shown and editable, and the Z-fold block carries its own Off
            // default and five size options.
            e.Response.PrintSetting.PaperFold.Visible = true;
            e.Response.PrintSetting.PaperFold.AllowEdit = true;
            e.Response.PrintSetting.PaperFold.Selectable.CenterStapleAndFold = true;
            e.Response.PrintSetting.PaperFold.Selectable.HalfFold = true;
            e.Response.PrintSetting.PaperFold.Selectable.Off = true;
            e.Response.PrintSetting.PaperFold.Selectable.TriFold = true;
            e.Response.PrintSetting.PaperFold.Selectable.ZFold = true;
            e.Response.PrintSetting.PaperFold.Default = PrintPaperFoldType.Off;
            e.Response.PrintSetting.PaperFold.ZFold.Selectable.Off = true;
            e.Response.PrintSetting.PaperFold.ZFold.Selectable.Size1 = true;
            e.Response.PrintSetting.PaperFold.ZFold.Selectable.Size2 = true;
            e.Response.PrintSetting.PaperFold.ZFold.Selectable.Size3 = true;
            e.Response.PrintSetting.PaperFold.ZFold.Selectable.Size4 = true;
            e.Response.PrintSetting.PaperFold.ZFold.Selectable.Size5 = true;
            e.Response.PrintSetting.PaperFold.ZFold.Default = PrintPaperZFoldType.Off;
        }

        /// <summary>
        /// Tears down a panel session and, for devices without device authentication, raises OnEnd.
        /// </summary>
        private void OnSessionEnd(object sender, SessionEndEventArgs e)
        {
            // The session is removed before the device lookup, so it is gone even if the lookup or
            // OnEnd throws; removing an unknown ID does nothing.
            Sessions.Remove(e.Report.SessionID);
            _log.Info("Ending session {0} on device {1} ({2})", e.Report.SessionID, e.MacAddress, e.IPAddress);
            // A null device skips OnEnd entirely; a device with DeviceAuthentication set also
            // skips it.
            var device = CurrentlyUsedDevice(e.IPAddress);
            if (device != null)
            {
                if (!device.DeviceAuthentication)
                {
                    OnEnd(e.MacAddress, e.IPAddress);
                }
            }
        }

        /// <summary>
        /// Lists one page of jobs for the directory the print-object screen was opened on.
        /// </summary>
        private void OnPrintObjectScreenItemsRequest(object sender, PrintObjectScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnPrintObjectScreenItemsRequest");
            var session = Sessions[e.Request.SessionID];
            e.Response.Result = true;
            // The screen ID is the directory control ID such as "Q2"; dropping the first character
            // gives the index 2 into session.Directories.
            var i = int.Parse(e.Request.ScreenID.Substring(1));
            var directory = session.Directories[i];
            // All jobs for the directory are loaded and paging is done in memory below, so
            // TotalLength is always the full count.
            var jobs = DataProvider.LoadJobs(long.Parse(e.Request.UserID),directory.State, directory.Id);
            e.Response.TotalLength = jobs.Count;
            // Ended is true once the requested window reaches the end; for example with 25 jobs,
            // StartIndex 20 and Length 10, 25 <= 30 is true and Skip/Take returns the last 5 jobs.
            e.Response.Ended = jobs.Count <= e.Request.StartIndex + e.Request.Length;
            foreach (var job in jobs.Skip(e.Request.StartIndex).Take(e.Request.Length))
            {
                // Job IDs become print-object IDs and info-button IDs; the info button's numeric
                // ID is what OnPanelScreenRequest later classifies as an INFO request, and icon 3
                // sets jobs apart from directory icons 1 and 2.
                var printObject = new PrintObject(job.Id.ToString(), job.Title, job.DataFile)
                {
                    IconNo = 3,
                    FileFormat = ToKm(job.Pdl),
                    ColorType = ColorType.Auto,
                    InfoButton = new PrintObjectInfoButton(job.Id.ToString(), T(session.Language, "Info"))
                };
                e.Response.PrintObjects.Add(printObject);
            }
        }

        /// <summary>
        /// Maps the stored PDL to the SDK file format; Ps3 goes to PS, Pcl5 to PCLXL, Pdf, TiffG4
        /// and Xps to their direct counterparts, and any other value to Unknown.
        /// </summary>
        private PrintFileFormat ToKm(Pdl pdl)
        {
            switch (pdl)
            {
                case Pdl.Ps3:
                    return PrintFileFormat.PS;
                case Pdl.Pcl5:
                    return PrintFileFormat.PCLXL;
                case Pdl.Pdf:
                    return PrintFileFormat.PDF;
                case Pdl.TiffG4:
                    return PrintFileFormat.TIFF;
                case Pdl.Xps:
                    return PrintFileFormat.XPS;
                default:
                    return PrintFileFormat.Unknown;
            }
        }

        /// <summary>
        /// Chooses the next panel screen from the ID of the control that was pressed.
        /// </summary>
        private void OnPanelScreenRequest(object sender, PanelScreenRequestEventArgs e)
        {
            _log.Trace("OnPanelScreenRequest");
            var session = Sessions[e.Request.SessionID];
            e.Response.Result = true;
            string key = e.Request.EventSource.ControlID;
            // An all-digit ID comes from an info button (a job ID) and opens the detail screen; an
            // ID starting with "Q" comes from a directory control and opens its job list.
            if (Regex.IsMatch(key, "^[0-9]+$"))
                key = "INFO";
            else if (key.StartsWith("Q"))
                key = "QUEUE";
            switch (key)
            {
                // The print-object screen reuses the directory control ID as its screen ID, which
                // OnPrintObjectScreenItemsRequest strips back to an index.
                case "QUEUE":
                    var queueScreen = new PrintObjectScreen(e.Request.EventSource.ControlID,
                        T(session.Language, "ZenmeBex: Files"))
                    {
                        EnableDeleteButton = true,
                        EnablePrintObjectInfoButton = true,
                        EnableSelectAllButton = true,
                        ServerStatusButton = { Enable = false },
                        CustomButton = { Enable = false }
                    };
                    e.Response.PanelScreen = queueScreen;
                    // Validate is switched off only for the job list screen.
                    e.Response.Validate = false;
                    break;
                // The detail screen is created with empty text; OnBitmapScreenItemsRequest,
                // receiving this control ID as its ScreenID, supplies the text and image.
                case "INFO":
                    var infoScreen = new BitmapScreen(e.Request.EventSource.ControlID,
                        T(session.Language, "ZenmeBex: File Details"), string.Empty);
                    e.Response.PanelScreen = infoScreen;
                    break;
                // Any other control ID, including an empty one, turns Result back to false and
                // reports the raw ID in the error message.
                default:
                    e.Response.Result = false;
                    e.Response.ErrorMessage = "Unknown Source Control: " + e.Request.EventSource.ControlID;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the directory list for the session and turns it into Q-numbered directory
        /// controls.
        /// </summary>
        private void OnDirectoryScreenItemsRequest(object sender, DirectoryScreenItemsRequestEventArgs e)
        {
            _log.Trace("OnDirectoryScreenItemsRequest");
            var session = Sessions[e.Request.SessionID];
            e.Response.Result = true;
            // Only the MAC address is passed, so the lookup relies on the subscriber resolving the
            // user from the device alone.
            var user = CurrentlyLoggedUser(e.MacAddress);
            // Each request replaces the stored list, and later Q indexes refer to the list from
            // the most recent call.
            session.Directories = DataProvider.LoadConnectors(user.Id);

            var i = 0;
            foreach (var printDirectory in session.Directories)
            {
                var name = T(session.Language, printDirectory.Name);
                // A directory with jobs shows its count after the text from T; for example a
                // directory with 3 jobs is labelled "<name> (3)", while an empty one shows the
                // name alone.
                if (printDirectory.Count > 0)
                {
                    name = $"{name} ({printDirectory.Count})";
                }
                // IDs follow list position, giving Q0, Q1, Q2 for three directories; local
                // directories get icon 1 and all others icon 2.
                var directory = new DirectoryControl($"Q{i++}", name)
                {
                    IconNo = printDirectory.State == JobState.Local ? 1 : 2
                };
                e.Response.DirectoryControls.Add(directory);
            }
        }

        /// <summary>
        /// Returns the root directory screen with a fixed ID and a title from T in the session
        /// language.
        /// </summary>
        private void OnInitialPanelScreenRequest(object sender, InitialPanelScreenRequestEventArgs e)
        {
            _log.Trace("OnInitialPanelScreenRequest");
            var session = Sessions[e.Request.SessionID];
            var initialDirectoryScreen = new DirectoryScreen("INITIAL", T(session.Language, "ZenmeBex Print"))
            {
                ButtonSize = ButtonSize.Middle,
                LinkButton = {Enable = false}
            };
            e.Response.PanelScreen = initialDirectoryScreen;
            e.Response.Result = true;
        }

        /// <summary>
        /// Resolves the panel login to a User and returns its Id as the UserID that the delete,
        /// list and print handlers later parse as a long.
        /// </summary>
        private void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e)
        {
            e.Response.Result = true;
            // Result is set before the lookup; a null user would throw on user.Id below.
            var user = CurrentlyLoggedUser(e.MacAddress, e.Request.BaseObject.User.Name, Ip(e));
            e.Response.UserID = user.Id.ToString();
            // The displayed user name is echoed from the request, while the lookup used
            // BaseObject.User.Name.
            e.Response.UserName = e.Request.UserName;
            e.Response.WebServiceAccessInfoRequestType = WebServiceAccessInfoRequestType.Optional;
            _log.Info("App authentication in session {0}, user {1} ({2})", e.Request.SessionID, e.Request.UserName, e.Response.UserID);
        }

        /// <summary>
        /// Creates the session state that every later handler for this session ID reads.
        /// </summary>
        private void OnSessionBegin(object sender, SessionBeginEventArgs e)
        {
            // The indexer replaces any existing entry for the same session ID instead of throwing
            // on a duplicate.
            Sessions[e.Request.SessionID] = new Session(e.Request.Language);
            _log.Info("Starting new session {0} on device {1} ({2})", e.Request.SessionID, e.MacAddress, e.IPAddress);
            e.Response.SessionID = e.Request.SessionID;
            e.Response.Result = true;
            // The returned Device is not used here.
            CurrentlyUsedDevice(Ip(e));
        }

        /// <summary>
        /// Builds print options from the panel settings and sends either a whole directory or the
        /// selected jobs to the provider for printing.
        /// </summary>
        private void OnJobStart(object sender, JobStartEventArgs e)
        {
            _log.Info("Request to print job in session {0}", e.Request.SessionID);
            var session = Sessions[e.Request.SessionID];
            e.Response.Result = true;
            // The success message and Result are set before the print call and do not depend on
            // its outcome; a false return from the provider only skips the trace entry.
            e.Response.JobStartMessage = T(session.Language, "Your jobs were sent to printer!");
            _log.Debug("Running print .1");
            var ip = Ip(e);
            // Full colour maps to Color, auto colour-or-monochrome to NotSelected, and every other
            // colour value to Monochrome.
            var options = new PrintOptions
            {
                Color =
                    e.Request.PrintSetting.Color.Value == PrintColorType.FullColor
                        ? ColorOption.Color
                        : e.Request.PrintSetting.Color.Value == PrintColorType.AutoColorOrMonochrome
                            ? ColorOption.NotSelected
                            : ColorOption.Monochrome,
                Copies = e.Request.PrintSetting.Copies > 1 ? e.Request.PrintSetting.Copies : 0,
                Sides = e.Request.PrintSetting.Duplex.Value == PrintDuplexType.TwoSide
                    ? SidesOption.TwoSidedLongEdge
                    : SidesOption.OneSided,
            };
            _log.Debug("Running print .2");
            // Select-all prints a whole directory resolved from DirectoryNode, parsed the same way
            // as in OnPrintObjectDelete.
            if (e.Request.IsSelectAll)
            {
                _log.Debug("Running print all .3");
                var directory = e.Request.DirectoryNode;
                _log.Info("Print all for {0}", directory);
                // For example a node ending in "Q1," yields "1", which selects
                // session.Directories[1].
                directory = directory.Substring(directory.LastIndexOf("Q", StringComparison.Ordinal) + 1);
                while (directory.EndsWith(","))
                {
                    directory = directory.Substring(0, directory.Length - 1);
                }
                var i = int.Parse(directory);
                var printDirectory = session.Directories[i];
                _log.Info("Selecting jobs from {0} ({1})", printDirectory.Name, printDirectory.Id);
                _log.Debug("Running print all .4");
                // Passes the UserID parsed back to long and the value from Ip(e) along with the
                // directory's state and ID.
                if (DataProvider.PrintAll(long.Parse(e.Request.UserID), ip, printDirectory.State, printDirectory.Id, options))
                {
                    _log.Trace("Print request was successful.");
                }
            }
            else
            {
                _log.Debug("Running print selected .3");
                // Lazy query: the Count() in the next log call parses every ID once, and Print
                // enumerates and parses them again.
                var jobs = e.Request.SelectedPrintObjects.Cast<SelectedPrintObject>().Select(x => long.Parse(x.ID));
                _log.Debug("Running print selected ({0} jobs) .4", jobs.Count());
                if (DataProvider.Print(long.Parse(e.Request.UserID), ip, jobs, options))
                {
                    _log.Trace("Print request was successful.");
                }
            }
        }
        
        /// <summary>
        /// Starts accepting panel requests; the CurrentlyLoggedUser and CurrentlyUsedDevice events
        /// should have subscribers by now because handlers invoke them directly.
        /// </summary>
        public void Start()
        {
            _log.Info("Starting Print service...");
            PullPrintServer.StartService();
        }

        /// <summary>
        /// Stops the server; the session table is left as it is.
        /// </summary>
        public void Stop()
        {
            _log.Info("Stopping Print service...");
            PullPrintServer.StopService();
        }
    }
}
