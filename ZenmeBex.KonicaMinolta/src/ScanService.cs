/*
 * Runs the device-side scan workflow for Konica Minolta panels: a ScanServer raises one event per
 * panel request, and the handlers below answer each one from the IDataProvider and a per-session
 * cache. A session is opened in OnSessionBegin, then the panel shows a list of flows as job
 * tickets, and each flow carries fixed scan settings. Flows with user-editable parameters open a
 * custom setting screen whose input controls are built from parameter types. Validated values are
 * stored in the session cache, and OnJobStatusNotify hands them to the data provider once per job.
 * OnSessionEnd drops the cache entry and may raise OnEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequenceScanLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.ExternalList;
using ZenmeBex.KonicaMinolta.Base;
using ZenmeBex.KonicaMinolta.DataLoader;

namespace ZenmeBex.KonicaMinolta
{
    public class ScanService : LocalizableService, IKonicaMinoltaService
    {
        /// <summary>
        /// Raised with the device IP when a session begins and again when it ends; the result is
        /// used only at session end.
        /// </summary>
        public delegate Device CurrentDevice(string ip);

        /// <summary>
        /// Raised to resolve the user for a panel MAC address, optionally with the login and IP
        /// that OnApplicationAuthenticate passes in.
        /// </summary>
        public delegate User CurrentUser(string mac, string login = null, string ip = null);

        /// <summary>
        /// Raised from OnSessionEnd with the panel's MAC address and IP, when the device is found
        /// and does not use device authentication.
        /// </summary>
        public delegate void OnApplicationEnd(string mac, string ip);

        private readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Source of flows, parameters, list items and configuration, and the sink for finished job
        /// parameters.
        /// </summary>
        private IDataProvider DataProvider { get; set; }

        private ScanServer ScanServer { get; set; }

        /// <summary>
        /// Per-session state keyed by the SDK session ID. Entries are created in OnSessionBegin and
        /// removed in OnSessionEnd; the other handlers read it with the indexer, so a request for
        /// an unknown session throws KeyNotFoundException.
        /// </summary>
        private IDictionary<string, ScanSessionCacheItem> Sessions { get; set; }

        /// <summary>
        /// Static, so it is shared by every ScanService instance and holds the value from the most
        /// recent constructor; ParseFileType is static and reads it.
        /// </summary>
        private static bool _compactPdf;

        /// <summary>
        /// When set, scanned images go over WebDAV to this endpoint instead of the FTP server from
        /// the data provider.
        /// </summary>
        public WebDavConfig WebDavConfig { get; set; }

        public event CurrentUser CurrentlyLoggedUser;

        public event CurrentDevice CurrentlyUsedDevice;

        public event OnApplicationEnd OnEnd;

        /// <summary>
        /// Only builds the server and wires handlers; nothing listens until Start is called.
        /// Subscribers to CurrentlyLoggedUser, CurrentlyUsedDevice and OnEnd must be attached
        /// before sessions arrive, because invoking an event that has no handlers throws
        /// NullReferenceException.
        /// </summary>
        public ScanService(IDataProvider dataProvider, Localization localization, KmConfiguration config) : base(localization)
        {
            DataProvider = dataProvider;
            ScanServer = new ScanServer
            {
                Ssl = config.Ssl,
                Port = config.Port,
                CertificateFilePath = config.Certificate
            };
            Sessions = new Dictionary<string, ScanSessionCacheItem>();
            _compactPdf = config.CompactPdf;

            ScanServer.SessionBegin += OnSessionBegin;
            ScanServer.ApplicationAuthenticate += OnApplicationAuthenticate;
            ScanServer.ImageTransferSettingRequest += OnImageTransferSettingRequest;
            ScanServer.InitialPanelScreenRequest += OnInitialPanelScreenRequest;
            ScanServer.CategoryScreenItemsRequest += OnCategoryScreenItemsRequest;
            ScanServer.PanelScreenRequest += OnPanelScreenRequest;
            ScanServer.JobTicketScreenItemsRequest += OnJobTicketScreenItemsRequest;
            ScanServer.JobStatusNotify += OnJobStatusNotify;
            ScanServer.CustomSettingScreenItemsRequest += OnCustomSettingScreenItemsRequest;
            ScanServer.MessageScreenItemsRequest += OnMessageScreenItemsRequest;
            ScanServer.SessionEnd += OnSessionEnd;

            ScanServer.InputControlValidate += OnInputControlValidate;
            ScanServer.PanelDialogClose += OnPanelDialogClose;
            ScanServer.PanelDialogItemsRequest += OnPanelDialogItemsRequest;
            ScanServer.PanelDialogRequest += OnPanelDialogRequest;
            ScanServer.PanelScreenValidate += OnPanelScreenValidate;
            ScanServer.SearchSelectionListItemsRequest += OnSearchSelectionListItemRequest;
            ScanServer.SelectionListItemsRequest += OnSelectionListItemsRequest;
            ScanServer.CustomSettingValidate += OnCustomSettingValidate;
        }

        /// <summary>
        /// Turns the custom setting form into a key-to-value map for the session. Control IDs map
        /// back to parameter keys through s.Parameters. Date fields are reformatted, and list
        /// fields send a position that is resolved to the item key. The map replaces s.Filled,
        /// which OnJobStatusNotify later stores.
        /// </summary>
        private void OnCustomSettingValidate(object sender, CustomSettingValidateEventArgs e)
        {
            _log.Trace("CustomSettingValidate {0}", e.Request.SessionID);
            ScanSessionCacheItem s = Sessions[e.Request.SessionID];
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (InputControlValue value in e.Request.CustomSetting.InputControlValues.Cast<InputControlValue>())
            {
                string par = s.Parameters[value.ControlID];
                // Only parameters marked through SetDateTime during screen building are converted;
                // an empty date is passed on as it is.
                string v = s.IsDateTime(par) && !string.IsNullOrEmpty(value.Value) ? ConvertDateTime(value.Value) : value.Value;
                ListItemsCache list = s.Lists.SingleOrDefault(f => f.Key == par);
                // A list control answers with the position of the chosen item, because both
                // ParseItems and OnSelectionListItemsRequest use the position as the selection ID.
                // For an optional list whose default is "b", the items are "---", then "b", then
                // the rest, so the value "1" skips one item and yields key "b".
                values[par] = list != null ? list.Items.Skip(int.Parse(value.Value)).First().Key : v;
            }
            // Written after the loop, so it overrides any parameter whose key is "DeviceIP".
            values["DeviceIP"] = e.IPAddress;
            s.Filled = values;
            e.Response.Result = true;
        }

        /// <summary>
        /// Expects year, month and day as three comma-separated integers, and returns the short
        /// date form of the current culture. Fewer than three parts or non-numeric parts throw.
        /// </summary>
        private static string ConvertDateTime(string value)
        {
            string[] s = value.Split(',');
            DateTime temp = new DateTime(int.Parse(s[0]), int.Parse(s[1]), int.Parse(s[2]));
            return string.Format("{0:d}", temp);
        }

        /// <summary>
        /// Serves one page of a cached list to the panel. The control ID is "P" followed by the
        /// parameter ID, which is matched to the ListItemsCache ID set in ParseItems. Each call
        /// returns at most 100 items, starting at StartIndex.
        /// </summary>
        private void OnSelectionListItemsRequest(object sender, SelectionListItemsRequestEventArgs e)
        {
            _log.Trace("SelectionListItemsRequest");
            ScanSessionCacheItem s = Sessions[e.Request.SessionID];
            ListItemsCache list = s.Lists.Single(f => f.Id == long.Parse(e.Request.EventSource.ControlID.Substring(1)));
            e.Response.TotalLength = list.Items.Count;
            IEnumerable<ListItem> items = e.Request.StartIndex > 0 ? list.Items.Skip(e.Request.StartIndex).Take(100) : list.Items.Take(100);
            int index = e.Request.StartIndex;
            foreach (ListItem item in items)
            {
                // The selection ID is the absolute position in the cached list, not the position
                // within this page, so OnCustomSettingValidate can Skip to it directly. A request
                // with StartIndex 100 yields IDs "100" to "199".
                e.Response.Selections.Add(new Selection(index.ToString("D"), item.Value));
                index++;
            }
            // Every response is marked as ended, even when more items remain after this page;
            // TotalLength still reports the full count.
            e.Response.Ended = true;
            e.Response.Result = true;
        }

        /// <summary>
        /// Like the handlers that follow up to OnInputControlValidate, this one only logs and
        /// leaves the response at its default.
        /// </summary>
        private void OnSearchSelectionListItemRequest(object sender, SearchSelectionListItemsRequestEventArgs e)
        {
            _log.Trace("SearchSelectionListItemRequest");
        }

        private void OnPanelScreenValidate(object sender, PanelScreenValidateEventArgs e)
        {
            _log.Trace("PanelScreenValidate");
        }

        private void OnPanelDialogRequest(object sender, PanelDialogRequestEventArgs e)
        {
            _log.Trace("PanelDialogRequest");
        }

        private void OnPanelDialogItemsRequest(object sender, PanelDialogItemsRequestEventArgs e)
        {
            _log.Trace("PanelDialogItemsRequest");
        }

        private void OnPanelDialogClose(object sender, PanelDialogCloseEventArgs e)
        {
            _log.Trace("PanelDialogClose");
        }

        private void OnInputControlValidate(object sender, InputControlValidateEventArgs e)
        {
            _log.Trace("InputControlValidate {0}", e.Request.SessionID);
        }

        /// <summary>
        /// Answers with a text that echoes the requested screen ID and type.
        /// </summary>
        private void OnMessageScreenItemsRequest(object sender, MessageScreenItemsRequestEventArgs e)
        {
            _log.Trace("MessageScreenItemsRequest {0}", e.Request.SessionID);
            e.Response.Result = true;
            e.Response.Text = string.Format("wtf? {0} / {1}", e.Request.ScreenID, e.Request.ScreenType);
        }

        /// <summary>
        /// Builds the input controls for a flow's parameter screen. The screen ID is "F" followed
        /// by the flow ID, set by OnPanelScreenRequest. Other screen IDs get an empty but
        /// successful response.
        /// </summary>
        private void OnCustomSettingScreenItemsRequest(object sender, CustomSettingScreenItemsRequestEventArgs e)
        {
            string id = e.Request.ScreenID;
            _log.Trace("CustomSettingScreenItemsRequest {0}: {1} ({2})", e.Request.SessionID, id, e.Request.ScreenType);
            if (id.StartsWith("F"))
            {
                ScanSessionCacheItem s = Sessions[e.Request.SessionID];
                foreach (ScanParameterConfiguration param in DataProvider.Parameters(long.Parse(id.Substring(1))).Where(f => !f.Parameter.System))
                {
                    ScanParameter parameter = param.Parameter;
                    if (!s.Parameters.ContainsKey(parameter.Id.ToString("D")))
                    {
                        // Records which parameter key a control ID "P{id}" stands for;
                        // OnCustomSettingValidate relies on this map to name the submitted values.
                        s.Parameters[string.Format("P{0}", parameter.Id)] = parameter.Key;
                    }
                    // The flow-level default wins over the parameter's own default; either may be
                    // null.
                    string par = param.DefaultValue ?? parameter.DefaultValue;
                    InputControl control;
                    switch (parameter.Type)
                    {
                        case ScanParameterType.Boolean:
                            control = new ToggleControl
                            {
                                FalseButtonName = T(s.Language, "No"),
                                TrueButtonName = T(s.Language, "Yes"),
                                State = bool.Parse(par ?? "True")
                            };
                            break;
                        case ScanParameterType.Date:
                            // Marks the key so that OnCustomSettingValidate converts the panel's
                            // date answer.
                            s.SetDateTime(parameter.Key);
                            DateTime temp = new DateTime(2014, 1, 1);
                            if (!string.IsNullOrEmpty(par))
                            {
                                // The token "[TODAY]" means the current date; any other value must
                                // be parseable by DateTime.Parse in the current culture.
                                temp = par == "[TODAY]" ? DateTime.Now : DateTime.Parse(par);
                            }
                            control = new DateAndTimeControl
                            {
                                DateTimeFormat = DateTimeFormat.Date,
                                EditType = parameter.Required ? EditType.Requisite : EditType.Optional,
                                Year = temp.Year,
                                Month = temp.Month,
                                Day = temp.Day
                            };
                            break;
                        case ScanParameterType.Number:
                            control = new NumericControl
                            {
                                MaxLength = int.MaxValue,
                                EditType = parameter.Required ? EditType.Requisite : EditType.Optional,
                                Value = int.Parse(par ?? "0")
                            };
                            break;
                        case ScanParameterType.String:
                            control = new StringControl
                            {
                                EditType = parameter.Required ? EditType.Requisite : EditType.Optional,
                                Text = par
                            };
                            break;
                        case ScanParameterType.List:
                        case ScanParameterType.Dynamic:
                        case ScanParameterType.ExternalStatic:
                        case ScanParameterType.ExternalDynamic:
                        case ScanParameterType.LdapStatic:
                        case ScanParameterType.LdapDynamic:
                            // For an LDAP static list whose default is "[CURRENT_USER]", the
                            // default becomes the logged-in user's credential whose type is parsed
                            // from the list configuration's Path, or an empty string if the user
                            // has none.
                            if (parameter.Type == ScanParameterType.LdapStatic
                                && par == "[CURRENT_USER]")
                            {
                                User user = CurrentlyLoggedUser(e.MacAddress);
                                ExternalListConfiguration conf = JsonConvert.DeserializeObject<ExternalListConfiguration>(parameter.Configuration);
                                Credential cred = user.Credentials.FirstOrDefault(f => f.Type == CredentialTypeHelper.Parse(conf.Path));
                                par = cred != null ? cred.Value : string.Empty;
                            }
                            SelectionCollection items = ParseItems(parameter, s, par);
                            // ParseItems returns at most 20 selections for short lists and up to
                            // 100 for longer ones, so this count picks the control. A 15-item list
                            // gives a static control with all 15. A 250-item list gives a dynamic
                            // control with the first 100, and OnSelectionListItemsRequest pages
                            // through the same cached list.
                            control = items.Count <= 20 ? (InputControl)new StaticSelectionControl
                            {
                                Selections = items
                            } : new DynamicSelectionControl
                            {
                                Selections = items
                            };
                            break;
                        default:
                            control = new TextControl();
                            break;
                    }
                    // The "P" prefix is parsed back by OnSelectionListItemsRequest and looked up
                    // in s.Parameters on validation.
                    control.ID = string.Format("P{0}", parameter.Id);
                    control.Name = parameter.Title;
                    control.Message = T(s.Language, "Please fill this parameter:");
                    e.Response.InputControls.Add(control);
                }
            }
            e.Response.Result = true;
        }

        /// <summary>
        /// Builds a parameter's list once per session and key, then returns the selections for the
        /// first screen. Later calls with the same key reuse the cached list, ignoring the new
        /// default value.
        /// </summary>
        private SelectionCollection ParseItems(ScanParameter parameter, ScanSessionCacheItem cache, string defaultValue)
        {
            if (cache.Lists.All(e => e.Key != parameter.Key))
            {
                ListItemsCache items = new ListItemsCache(parameter.Id, parameter.Key, parameter.Required, defaultValue);
                cache.Lists.Add(items);

                // Plain lists take their items from the JSON in the parameter configuration; the
                // other list types ask the data provider by parameter ID.
                IDictionary<string, string> values = parameter.Type == ScanParameterType.List
                    ? AddItems(parameter.Configuration)
                    : DataProvider.ListItems(parameter.Id);

                int order = 0;
                items.Items = new List<ListItem>();
                // Optional lists start with an empty-key "---" entry, so that not choosing still
                // maps to a value.
                if (!parameter.Required)
                {
                    items.Items.Add(new ListItem(order++, string.Empty, "---"));
                }
                // A default that matches a key is moved to the front and flagged; it is removed
                // from values so that the loop does not add it twice. A default that matches no
                // key is ignored.
                if (!string.IsNullOrEmpty(defaultValue) && values.ContainsKey(defaultValue))
                {
                    items.Items.Add(new ListItem(order++, defaultValue, values[defaultValue]) { DefaultValue = true });
                    values.Remove(defaultValue);
                }
                foreach (KeyValuePair<string, string> item in values)
                {
                    // The order counter becomes each item's ID and equals its position in Items,
                    // which keeps the selection IDs and the Skip lookups in
                    // OnCustomSettingValidate consistent.
                    items.Items.Add(new ListItem(order++, item.Key, item.Value));
                }
            }
            ListItemsCache list = cache.Lists.Single(e => e.Key == parameter.Key);
            SelectionCollection ret = new SelectionCollection();
            // Lists longer than 20 send their first 100 items, which matches the dynamic control
            // chosen by the caller. Shorter lists send all of their items.
            foreach (ListItem item in list.Items.Count > 20 ? list.Items.Take(100) : list.Items.Take(20))
            {
                ret.Add(new Selection(item.Id, item.Value) { Selected = item.DefaultValue });
            }
            return ret;
        }

        /// <summary>
        /// Reads a JSON object whose property names become item keys and whose values, in text
        /// form, become the displayed labels. A null or empty configuration gives an empty map, and
        /// text that is not a JSON object makes JObject.Parse throw.
        /// </summary>
        private IDictionary<string, string> AddItems(string conf)
        {
            Dictionary<string, string> output = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(conf))
            {
                JObject parsed = JObject.Parse(conf);
                foreach (KeyValuePair<string, JToken> item in parsed)
                {
                    output[item.Key] = item.Value + "";
                }
            }
            return output;
        }

        /// <summary>
        /// The session is removed first, so later requests with this ID fail the cache lookup.
        /// OnEnd fires only when the device is known and does not authenticate on its own.
        /// </summary>
        private void OnSessionEnd(object sender, SessionEndEventArgs e)
        {
            _log.Trace("SessionEnd {0}", e.Report.SessionID);
            Sessions.Remove(e.Report.SessionID);
            Device device = CurrentlyUsedDevice(e.IPAddress);
            if (device != null && !device.DeviceAuthentication)
            {
                OnEnd(e.MacAddress, e.IPAddress);
            }
        }

        /// <summary>
        /// Stores parameters once per job: the first notification with a new job ID sends them, and
        /// later status updates for that job are skipped because LastJobId then matches.
        /// </summary>
        private void OnJobStatusNotify(object sender, JobStatusNotifyEventArgs e)
        {
            ScanSessionCacheItem s = Sessions[e.Report.SessionID];
            if (s.LastJobId != e.Report.JobID)
            {
                // If the form was never validated, only the device IP is sent.
                Dictionary<string, string> par = s.Filled ?? new Dictionary<string, string> { { "DeviceIP", e.IPAddress } };
                // The stored job name is the session ID and job ID joined by a hyphen.
                string job = string.Format("{0}-{1}", e.Report.SessionID, e.Report.JobID);
                _log.Info("Scan job {0} state {1}, sending to ZenmeBex.", job, e.Report.Status);
                DataProvider.StoreParameters(job, par);
                s.ResetLastJob(e.Report.JobID);
            }
            _log.Trace("JobStatusNotify {0}", e.Report.SessionID);
        }

        /// <summary>
        /// Lists the flows for the authenticated user as job tickets. UserID must parse as a
        /// number, like the ID that OnApplicationAuthenticate returns.
        /// </summary>
        private void OnJobTicketScreenItemsRequest(object sender, JobTicketScreenItemsRequestEventArgs e)
        {
            _log.Trace("JobTicketScreenItemsRequest {0}: {1} ({2})", e.Request.SessionID, e.Request.ScreenID, e.Request.ScreenType);
            ScanSessionCacheItem s = Sessions[e.Request.SessionID];
            e.Response.Result = true;
            foreach (ScanFlow flow in DataProvider.Flows(long.Parse(e.Request.UserID)))
            {
                // The Parameters button is enabled and linked only when the flow has at least one
                // non-system parameter, which is the same test OnPanelScreenRequest uses.
                bool par = flow.ScanParameters.Any(f => !f.Parameter.System);
                // The ticket and its button share the ID "F{flowId}", which the panel screen and
                // custom setting handlers read back.
                JobTicket button = new JobTicket(string.Format("F{0}", flow.Id), flow.Name)
                {
                    IconNo = 4,
                    CustomSetting = new CustomSettingButton(string.Format("F{0}", flow.Id), T(s.Language, "Parameters"))
                    {
                        LinkCustomSettingScreen = par,
                        Enabled = par
                    },
                    ScanSetting = PrepareSettings(flow)
                };
                e.Response.JobTicketObjects.Add(button);
            }
            e.Response.TotalLength = e.Response.JobTicketObjects.Count;
            e.Response.Ended = true;
        }

        /// <summary>
        /// Maps the flow's system parameters to fixed device scan settings. Each of resolution,
        /// color, sides, size and separate scan must appear exactly once, or Single throws.
        /// </summary>
        private ScanSetting PrepareSettings(ScanFlow flow)
        {
            List<ScanParameterConfiguration> parameters = flow.ScanSettings.Where(f => f.Parameter.System).ToList();
            ScanSetting settings = new ScanSetting
            {
                Enabled = true
            };
            // The file type is shown but cannot be changed on the panel; it follows the flow's
            // output format.
            settings.FileType = new ScanFileTypeSetting { Visible = true, AllowEdit = false, Default = ParseFileType(flow.Output.Format) };
            // Black is offered as a color choice only for the PDF file types; a TIFF flow cannot
            // select it.
            bool black = settings.FileType.Default == ScanFileType.Pdf || settings.FileType.Default == ScanFileType.CompactPdf || settings.FileType.Default == ScanFileType.OriginalPdf;
            settings.BindingPosition = new ScanBindingPositionSetting { Default = ScanBindingPositionType.Position1 };
            ScanParameterConfiguration p = parameters.Single(e => e.Parameter.Key == ScanFlow.Resolution);
            settings.Resolution = new ScanResolutionSetting()
            {
                Visible = true,
                AllowEdit = p.Editable,
                Default = ParseResolution(p.DefaultValue),
                Selectable = new ScanResolutionSelectable
                {
                    Dpi200x100 = true,
                    Dpi200x200 = true,
                    Dpi300x300 = true,
                    Dpi400x400 = true,
                    Dpi600x600 = true
                }
            };
            ScanParameterConfiguration c = parameters.Single(e => e.Parameter.Key == ScanFlow.Color);
            settings.Color = new ScanColorSetting()
            {
                Visible = true,
                AllowEdit = c.Editable,
                Default = ParseColor(c.DefaultValue),
                Selectable = new ScanColorSelectable
                {
                    AutoColor = true,
                    BiColor = false,
                    Black = black,
                    FullColor = true,
                    GrayScale = true,
                    MonoColor = false
                }
            };
            ScanParameterConfiguration d = parameters.Single(e => e.Parameter.Key == ScanFlow.Sides);
            settings.Duplex = new ScanDuplexSetting
            {
                Visible = true,
                AllowEdit = d.Editable,
                Default = ParseDuplex(d.DefaultValue)
            };
            ScanParameterConfiguration s = parameters.Single(e => e.Parameter.Key == ScanFlow.Size);
            settings.ScanSize = new ScanSizeSetting
            {
                Visible = true,
                AllowEdit = s.Editable,
                Default = s.DefaultValue == "Auto"
                    ? ScanSizeType.Auto
                    : ScanSizeType.StandardSize
            };
            if (settings.ScanSize.Default == ScanSizeType.StandardSize)
            {
                settings.ScanSize.StandardSize = ParseSize(s.DefaultValue);
            }
            ScanParameterConfiguration m = parameters.Single(e => e.Parameter.Key == ScanFlow.SeparateScan);
            settings.SeparateScan = new ScanSeparateSetting
            {
                Visible = m.Editable,
                AllowEdit = m.Editable,
                Default = bool.Parse(m.DefaultValue) ? ScanSeparateType.ON : ScanSeparateType.OFF
            };
            return settings;
        }

        /// <summary>
        /// PDF output becomes compact or original PDF depending on the configured flag; TIFF maps
        /// directly, and every other format falls back to plain PDF.
        /// </summary>
        private static ScanFileType ParseFileType(Format format)
        {
            switch (format)
            {
                case Format.Pdf:
                    return _compactPdf ? ScanFileType.CompactPdf : ScanFileType.OriginalPdf;
                case Format.Tiff:
                    return ScanFileType.Tiff;
                default:
                    return ScanFileType.Pdf;
            }
        }

        /// <summary>
        /// Rotated A6 and B6 collapse to their unrotated sizes, while A4R and A5R keep their own
        /// types. Unknown values, including null, fall back to A4.
        /// </summary>
        private static ScanStandardSizeType ParseSize(string value)
        {
            switch (value)
            {
                case "Letter":
                    return ScanStandardSizeType.Letter;
                case "Legal":
                    return ScanStandardSizeType.Legal;
                case "A3":
                    return ScanStandardSizeType.A3;
                case "A4":
                    return ScanStandardSizeType.A4;
                case "A4R":
                    return ScanStandardSizeType.A4R;
                case "A5":
                    return ScanStandardSizeType.A5;
                case "A5R":
                    return ScanStandardSizeType.A5R;
                case "A6":
                case "A6R":
                    return ScanStandardSizeType.A6;
                case "B5":
                    return ScanStandardSizeType.B5;
                case "B6":
                case "B6R":
                    return ScanStandardSizeType.B6;
                default:
                    return ScanStandardSizeType.A4;
            }
        }

        /// <summary>
        /// Only the exact lowercase "duplex" selects two-sided scanning; every other value,
        /// including null, is simplex.
        /// </summary>
        private ScanDuplexType ParseDuplex(string value)
        {
            switch (value)
            {
                case "duplex":
                    return ScanDuplexType.Duplex;
                case "simplex":
                default:
                    return ScanDuplexType.Simplex;
            }
        }

        /// <summary>
        /// Unknown or missing values fall back to automatic color, the same as "auto".
        /// </summary>
        private static ScanColorType ParseColor(string value)
        {
            switch (value)
            {
                case "full":
                    return ScanColorType.FullColor;
                case "bw":
                    return ScanColorType.Black;
                case "one":
                    return ScanColorType.MonoColor;
                case "auto":
                    return ScanColorType.Auto;
                default:
                    return ScanColorType.Auto;
            }
        }

        /// <summary>
        /// Both "72" and "100" map to 200x100 dpi. Unknown or missing values fall back to 300x300
        /// dpi.
        /// </summary>
        private static ScanResolutionType ParseResolution(string value)
        {
            switch (value)
            {
                case "72":
                case "100":
                    return ScanResolutionType.Dpi200x100;
                case "200":
                    return ScanResolutionType.Dpi200x200;
                case "300":
                    return ScanResolutionType.Dpi300x300;
                case "400":
                    return ScanResolutionType.Dpi400x400;
                case "600":
                    return ScanResolutionType.Dpi600x600;
                default:
                    return ScanResolutionType.Dpi300x300;
            }
        }

        /// <summary>
        /// Opens the parameter screen when a flow's button is pressed. The screen keeps the flow's
        /// "F" ID, so OnCustomSettingScreenItemsRequest can load that flow's parameters. A flow
        /// with no user parameters is refused with Result false.
        /// </summary>
        private void OnPanelScreenRequest(object sender, PanelScreenRequestEventArgs e)
        {
            _log.Trace("PanelScreenRequest {0}: {1} ({2})", e.Request.SessionID, e.Request.EventSource.ControlID, e.Request.EventSource.ScreenID);
            ScanSessionCacheItem s = Sessions[e.Request.SessionID];
            e.Response.Result = true;
            string id = e.Request.EventSource.ControlID;
            if (id.StartsWith("F"))
            {
                int count = DataProvider.Parameters(long.Parse(id.Substring(1))).Count(f => !f.Parameter.System);
                if (count > 0)
                {
                    e.Response.PanelScreen = new CustomSettingScreen(id, T(s.Language, "Please fill parameters"));
                }
                else
                {
                    e.Response.Result = false;
                }
            }
        }

        private void OnCategoryScreenItemsRequest(object sender, CategoryScreenItemsEventArgs e)
        {
            _log.Trace("CategoryScreenItemsRequest");
            // Category screens are always refused.
            e.Response.Result = false;
        }

        private void OnInitialPanelScreenRequest(object sender, InitialPanelScreenRequestEventArgs e)
        {
            _log.Trace("InitialPanelScreenRequest");
            ScanSessionCacheItem s = Sessions[e.Request.SessionID];
            // The first screen is the job ticket list, which makes the panel request flows through
            // OnJobTicketScreenItemsRequest.
            e.Response.PanelScreen = new JobTicketScreen("FLOWLIST", T(s.Language, "Please, choose your scanning workflow.."));
            e.Response.Result = true;
        }

        private void OnImageTransferSettingRequest(object sender, ImageTransferSettingRequestEventArgs e)
        {
            _log.Trace("ImageTransferSettingRequest");
            e.Response.Result = true;
            e.Response.ImageTransferSetting = TransferSetting();
        }

        /// <summary>
        /// WebDAV takes precedence whenever WebDavConfig is set. Otherwise the FTP settings come
        /// from the data provider on each request: an empty password turns on anonymous access, and
        /// a missing port defaults to 21.
        /// </summary>
        private ImageTransferSetting TransferSetting()
        {
            if (WebDavConfig != null)
            {
                return new WebDavImageTransferSetting
                {
                    Address = WebDavConfig.Ip,
                    PortNo = WebDavConfig.Port,
                    UseSsl = WebDavConfig.Ssl
                };
            }
            Config s = DataProvider.GetZenmeBexConfig();
            return new FtpImageTransferSetting
            {
                Address = s.Ftp.Server,
                AllowAnonymous = string.IsNullOrEmpty(s.Ftp.Credentials.Password),
                PortNo = s.Ftp.Port ?? 21,
                UserName = s.Ftp.Credentials.Login,
                UserPassword = s.Ftp.Credentials.Password
            };
        }

        /// <summary>
        /// Always accepts the login and reports the resolved user's ID as text; that ID later
        /// arrives as the UserID of job ticket requests.
        /// </summary>
        private void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e)
        {
            _log.Trace("ApplicationAuthenticate");
            e.Response.Result = true;
            e.Response.UserName = e.Request.UserName;

            User user = CurrentlyLoggedUser(e.MacAddress, e.Request.BaseObject.User.Name, Ip(e));
            e.Response.UserID = user.Id + "";
            e.Response.WebServiceAccessInfoRequestType = WebServiceAccessInfoRequestType.Basic;
            _log.Info("App authentication in session {0}, user {1} ({2})", e.Request.SessionID, e.Request.UserName, e.Response.UserID);
        }

        /// <summary>
        /// Must run before any other handler for a session, because they all read the cache entry
        /// created here. Running it again for the same ID replaces the entry and discards earlier
        /// lists and values.
        /// </summary>
        private void OnSessionBegin(object sender, SessionBeginEventArgs e)
        {
            _log.Trace("SessionBegin {0}", e.Request.SessionID);
            Sessions[e.Request.SessionID] = new ScanSessionCacheItem(e.Request.SessionID, e.Request.Language);
            // The returned device is discarded; only the event's side effects matter here.
            CurrentlyUsedDevice(Ip(e));
            e.Response.Result = true;
        }

        /// <summary>
        /// Starts the ScanServer, after which the event handlers wired in the constructor begin
        /// receiving panel requests.
        /// </summary>
        public void Start()
        {
            _log.Info("Starting Scan service...");
            ScanServer.StartService();
        }

        public void Stop()
        {
            _log.Info("Stopping Scan service...");
            ScanServer.StopService();
        }
    }
}
