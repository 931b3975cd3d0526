/*
 * Receives accessory callbacks from OXPd devices, turns HID reports from attached card readers
 * into card numbers, and drives login and logout on the device. OwnedAccessoryEvent reacts to
 * endpoint and disconnect events. It opens the HID interface, optionally configures the reader,
 * and asks the device to stream reports to this server's callback URL. HidReportEvent decodes each
 * batch with an Elatec or HP reader and collects the pieces per device in the static _cache of
 * CardReaderInfo entries, keyed by serverContextId (used as the device IP). Once a complete card
 * number is assembled, it ends any earlier session, authenticates the user and starts the remote
 * login on a background task.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NLog;
using OXPd.Common;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Helpers;
using OXPd.Service.Accessories;
using ZenmeBex.Web;
using ZenmeBex.Web.Cluster;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using ZenmeBex.Rules;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using Binding = OXPd.Common.Binding;
using Device = ZenmeBex.Contracts.Entities.Device;
using HidReport = OXPd.Service.Accessories.HidReport;
using HidReportType = OXPd.Service.Accessories.HidReportType;
using IAccessoriesProxy = OXPd.Helpers.IAccessoriesProxy;

namespace ZenmeBex.Web.hp
{
    /// <summary>
    /// Callback service for device accessory events; AddressFilterMode.Any lets messages addressed
    /// to any endpoint URL reach it.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any, ValidateMustUnderstand = true)]
    public class CardAgent : IAccessoriesServiceCallback
    {        
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so reassembly state per device survives across service instances; entries are
        /// keyed by serverContextId, which the rest of the class treats as the device IP.
        /// </summary>
        private static ConcurrentDictionary<string, CardReaderInfo> _cache = new ConcurrentDictionary<string, CardReaderInfo>();

        public CardAgent()
        {            
            // These ServicePointManager settings are process-wide and affect every outgoing HTTP
            // request in the application, not just this service.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.Expect100Continue = false;
        }

        /// <summary>
        /// Handles one batch of HID reports, which may hold only part of a card number. Nothing
        /// happens past the cache step until CardReaderInfo reports a finished sequence. Exceptions
        /// are logged and swallowed, so the device never sees a fault reply.
        /// </summary>
        public void HidReportEvent(HidReportEventData hid)
        {
            AuthenticationHandshake auth;
            try
            {
                // A new reader per event means its finish flag and buffer cover only this event's
                // reports; joining parts across events is done by CardReaderInfo.
                var reader = HidDataReaderFactory.Create(hid.vendorId, hid.productId);
                
                reader.Read(hid.reports);                
                // Devices can omit the context id; the caller's address from headers or cookie
                // then stands in as the key for both cache and device lookup.
                if (string.IsNullOrEmpty(hid.serverContextId))
                {                    
                    hid.serverContextId = GetIp();
                    _log.Warn("Missing serverContextId, using detected IP {0}", hid.serverContextId);
                }

                if (!_cache.ContainsKey(hid.serverContextId))
                {
                    // Starting LastOrdinal one below the incoming ordinal lets Add accept this
                    // first part. Example: first event with ordinal 5 creates LastOrdinal 4, and
                    // Add(5) passes the 5 > 4 check.
                    _cache.TryAdd(hid.serverContextId, new CardReaderInfo(hid.ordinal-1));
                }
                
                _cache[hid.serverContextId].Add(hid.ordinal, reader.IsFinished(), reader.Result());
                if (_cache[hid.serverContextId].IsFinished())
                {
                    // Pop joins the parts in ordinal order, removes them and moves LastOrdinal to
                    // the ending part, so the next card starts from a clean mark.
                    string cardId = _cache[hid.serverContextId].Pop();
                    // Passes the device's new ordinal mark to the cluster notifier; the notifier
                    // is created with a null argument.
                    ClusterNotifierFactory.Create(null).UpdateHpCardReader(hid.serverContextId, _cache[hid.serverContextId].LastOrdinal);

                    AuthenticationConfig authConfig = StaticHolder.Configuration.Authentication;
                    // Prefix trimming depends on the configured reader type: CZ208A numbers drop 9
                    // characters only when they start with R00. HPISC2 keeps the full text. Every
                    // other type drops the first 3 characters. Example: "ABC12345" from another
                    // type becomes "12345".
                    if(authConfig.ReaderType == CardReaderType.CZ208A)
                    { //zkusit čtečku HovoPass CZ208A
                        if(cardId.StartsWith("R00"))
                        {
                            _log.Trace("Recieved card number with prefix R00. Trimming first 9 signs.");
                            cardId = cardId.Substring(9);
                        }
                        else
                            _log.Warn("Card from CZ208A without R00 prefix!");
                    }
                    else if (authConfig.ReaderType != CardReaderType.HPISC2)
                    { //neni to originální HP (nový LCR), ale původní čtěčku či vendorovu
                        _log.Trace("Received card number from older HP reader. Trimming first 3 signs.");
                        cardId = cardId.Substring(3);
                    }                    

                    _log.Trace("Reading card has been finished: {0}", cardId);
                    
                    // The existing handshake for this device decides whether the swipe is a
                    // duplicate, a logout, or a switch to a new user.
                    AuthenticationHandshake oldAuth = AuthHelper.Get(hid.serverContextId);
                    if (oldAuth != null)
                    {
                        // A repeat swipe of the same card within 3 seconds of AuthenticatedAt is
                        // ignored rather than treated as logout. Any other swipe during an active
                        // or processing session logs that session off on the device first.
                        if (oldAuth.State == AuthenticationState.Authenticated || oldAuth.IsInProcessingState())
                        {
                            //quick swipe
                            if (oldAuth.AuthenticatedAt.AddSeconds(3) > DateTime.Now && oldAuth.CardId == cardId)
                            {
                                _log.Debug("Quick swipe with same card.. ignoring.");
                                return;
                            }
                           
                            // The previous state is kept because Logoff overwrites it. It is
                            // needed below to tell a logout swipe apart from a swipe made during
                            // card assignment.
                            AuthenticationState state = oldAuth.State;
                            oldAuth.State = AuthenticationState.Logoff;
                            _log.Trace("Removing previous session {0} ({1}).", oldAuth.SessionId, oldAuth.User?.UserName);
                            IHPLayer layer = new HewlettPackardLayer(oldAuth.Device, string.Empty);
                            layer.RemoteLogout(oldAuth);                            
                            AuthHelper.Remove(hid.serverContextId);

                            // The same card ends the session without starting a new one. If the
                            // old session was waiting for card assignment, the swipe goes on to a
                            // fresh authentication instead.
                            if (oldAuth.CardId == cardId && state != AuthenticationState.CardAssignment)
                            {
                                _log.Debug("Same card was used for logout.");
                                return;
                            }
                        }
                        else
                        {
                            _log.Trace("{0} has session in state {1}", hid.serverContextId, oldAuth.State);
                            // While a logoff is still running, further swipes are dropped so they
                            // cannot start a second session on top of it.
                            if (oldAuth.State == AuthenticationState.Logoff)
                            {
                                _log.Trace("Next swipe during logoff procedure.. ignoring..");
                                return;
                            }
                        }
                    }

                    //Do not Create! (create new AuthenticationHandshake would be create a new session & printer job!) 
                    var authOrNull = AuthHelper.Get(hid.serverContextId);
                    // Any handshake still present is only moved to BeforeAuthorization. Its
                    // SessionId is copied into the new handshake below, so the existing session is
                    // reused rather than duplicated.
                    if (authOrNull != null)
                        authOrNull.State = AuthenticationState.BeforeAuthorization;

                    using (var db = new ZenmeBexDbContext())
                    {
                        _log.Trace("Starting new authentication...");

                        // The device is looked up by the context id acting as IP; the new
                        // handshake carries the card id as its only credential source from this
                        // swipe.
                        Device device = new DeviceRepository(db).GetByIp(hid.serverContextId, true);
                        auth = AuthHelper.Create(device);                        
                        auth.State = AuthenticationState.BeforeAuthorization;
                        auth.CardId = cardId;

                        auth.SessionId = authOrNull?.SessionId;

                        var ars = new AuthenticationService(
                            new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);

                        // Login gets its credentials from the handshake. A returned user with an
                        // incomplete handshake means more credentials are still needed, not a
                        // failure.
                        var user = ars.Login(
                            auth.ToCredentialList());

                        if (user != null && auth.IsComplete())
                        {
                            auth.AuthenticatedAt = DateTime.Now;
                            // Reads Credentials while the database context is still open, so the
                            // value is available on auth.User after the using block ends.
                            _ = user.Credentials; 
                            auth.User = user;
                           
                            // Monthly consumption is queried only when some login rule has a
                            // consumption condition; otherwise Consumption.Empty avoids the query.
                            LoginRuleContext context = new LoginRuleContext
                            {
                                User = user,
                                Device = auth.Device,
                                Consumption = RuleHolder.Instance.HasConsumptionCondition(RuleContext.Login) ? ars.UserRepo().GetMonthConsumption(user) : Consumption.Empty
                            };
                            RuleHolder.Instance.Execute(context);
                            // A rule rejection marks the handshake Failed, but the print-all
                            // checks below still run for the same context.
                            if (context.Reject)
                            {
                                auth.State = AuthenticationState.Failed;
                                _log.Warn("Authentication by card {0} ({1}) was rejected by RBE.", cardId, user.UserName);
                            }

                            // Rule-driven print-all sends waiting jobs at once, evaluated against
                            // group 1. Monochrome is forced when that group evaluation disallows
                            // colour.
                            if (context.PrintAll && auth.Device.AllowPrint())
                            {
                                _log.Trace("Print ALL switched on by rules.");
                                auth.PrintAll = true;
                                Group allUsersGroup = new GroupRepository(db).Get(1);
                                GroupEvaluate groupEvaluate = new GroupEvaluate(user, allUsersGroup);

                                if (groupEvaluate.ShouldPrint())
                                {
                                    PrintOptions options = new PrintOptions();
                                    if (!groupEvaluate.ShouldUseColor())
                                    {
                                        options.Color = ColorOption.Monochrome;
                                    }

                                    PrintExecutor.PrintAll(auth, options);
                                }
                            }
                            else if(auth.Device.AllowPrint() && auth.Device.PrintAll)
                            {
                                // Without the rule, a device-level PrintAll option only prompts
                                // the user, and only if at least one Waiting job exists for them.
                                bool useSharedSpooler = StaticHolder.Configuration.Print.UseSharedSpooler;
                                JobRepository jobRepo = new JobRepository(db, true);
                                int ready = jobRepo.Get(useSharedSpooler, user, JobState.Waiting).Count();
                                if(ready > 0)
                                {
                                    auth.State = AuthenticationState.PrintAllPrompt;
                                }
                            }
                        }
                        else if (user != null)
                        {
                            // Known user but incomplete handshake: the login stays open for
                            // further credentials.
                            auth.State = AuthenticationState.InProgress;
                        }
                        else if (user == null && auth.AllowCardAssignment())
                        {
                            // Unknown card on a device that allows assignment: the user is offered
                            // binding this card to an account.
                            auth.State = AuthenticationState.CardAssignment;
                        }
                        else
                        {
                            // Unknown card with no assignment possible is recorded in the event
                            // log with the card id and device.
                            _log.Warn("Unknown card {0} without possibility to assign.", cardId);
                            auth.State = AuthenticationState.Failed;

                            new EventLogRepository(db).Update(new EventLog
                            {
                                Value = auth.CardId,
                                Source = EventSource.CardLogin,
                                Device = device
                            });
                        }
                    }

                        // The remote login runs on a background task, so this callback returns to
                        // the device without waiting for it.
                        Task.Factory.StartNew(() =>
                        {
                            StartAuthAsync(auth);
                        }
                        );
                }
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during card log in processing.");
            }
            _log.Trace("end card processing..");
        }

        private void StartAuthAsync(AuthenticationHandshake auth)
        {
            // The 250 ms pause delays the remote login call slightly after the callback has
            // returned. If login fails, the handshake is removed by device IP so the next swipe
            // starts fresh.
            Thread.Sleep(250);
            _log.Trace("start remote auth..");
            IHPLayer layer = new HewlettPackardLayer(auth.Device, string.Empty);
            var result = layer.RemoteLogin(auth);
            _log.Trace("Executing login on device {0} with result {1}.", auth.Device, result);
            if (!result)
            {
                AuthHelper.Remove(auth.Device.Ip);
            }
        }

        /// <summary>
        /// Manages the HID reading session for one accessory. Enable and remote-device events open
        /// the interface and start streaming reports to this server. A peer disconnect drops cached
        /// state and closes the interface. Unknown devices and events without an accessory context
        /// are ignored.
        /// </summary>
        public void OwnedAccessoryEvent(OwnedAccessoryEventData ownedAccessoryEventData)
        {
            var data = ownedAccessoryEventData;
            string accessoryContext = data.accessoryContextId;
            _log.Trace("Accessory event: {0} from {1}", data.eventCode, data.serverContextId);

            // Same fallback as in HidReportEvent: the caller's address stands in for a missing
            // context id.
            if (string.IsNullOrEmpty(data.serverContextId))
            {                
                data.serverContextId = GetIp();
                _log.Warn("Missing serverContextId, using detected IP {0}", data.serverContextId);
            }
            Device device;
            using (var db = new ZenmeBexDbContext())
            {
                device = new DeviceRepository(db).GetByIp(data.serverContextId, true);
            }
            if (device == null || data.accessoryContextId == null)
            {
                return;
            }
            // Devices can raise several of these events in quick succession after a restart; an
            // already-reading accessory is left as it is.
            if (data.eventCode == OwnedAccessoryEventCode.EndpointEnabled || data.eventCode == OwnedAccessoryEventCode.RemoteDeviceEvent)
            {              
                var proxy = GetProxy(device);

                //HID reading is continually (if there is open) different restarts causes mulitple events in first second. This try/catch decrease repeats the event procession.
                var retry = true;                
                var attempts = 0;
                try
                {                   
                    // If HidGetInfo succeeds and reading is off, retry becomes false and the open
                    // loop is skipped; the loop runs only when HidGetInfo throws.
                    var hid = proxy.HidGetInfo(data.accessoryContextId);
                    if (hid.isReading)
                    {
                        _log.Trace("HID reading is OK on {0} ({1})", data.serverContextId, data.accessoryContextId);
                        return;
                    }
                    retry = false;
                }

                catch (Exception) { }

                // Each failed open waits 5 seconds. attempts reaches 41 on the 41st failure and
                // ends the loop, so there are at most 41 tries and about 205 seconds of waiting.
                // Reading is attempted afterwards either way.
                while (retry)
                {
                    try
                    {                        
                        proxy.HidOpen(data.accessoryContextId);                        
                        AuthenticationConfig authConfig = StaticHolder.Configuration.Authentication;

                        // The configuration command is sent only for the CZ208A reader type on
                        // vendor 0x3F0. It is built from CardType1 and CardType2 as
                        // at-least-two-digit hex, with "0000" when a type is zero. Example: both
                        // zero gives "SS0C2200000" + "0000" + "0000" + "0000\r".
                        if (authConfig.ReaderType == CardReaderType.CZ208A
                            && data.vendorId == 0x3F0)//vendorId HP
                        {
                            _log.Trace("Have CZ208A reader");
                            string hexLong = authConfig.CardType1 != 0 ? authConfig.CardType1.ToString("X2") : "0000";
                            string hexShort = authConfig.CardType2 != 0 ? authConfig.CardType2.ToString("X2") : "0000";
                           
                            string cmd = string.Format("SS0C2200000{0}{1}0000\r", hexLong, hexShort);                          
                            string cfgResp1 = HidInfo(proxy, accessoryContext, cmd);

                            // A reply starting with RS0 is logged as two 4-character fields at
                            // offsets 11 and 15; anything else, including null, is only logged as
                            // invalid.
                            if (cfgResp1?.StartsWith("RS0") == true)
                                _log.Trace("Configured readers: {0}, {1}", cfgResp1.Substring(11, 4), cfgResp1.Substring(15, 4));
                            else
                                _log.Warn("Received invalid card reader configuration: {0}", cfgResp1);
                        }
                        retry = false;
                    }
                    catch (Exception e)
                    {
                        _log.Error("Error while opening HID interface. Device is probably booting ({1} / {2}). {0}",
                            e.Message, data.vendorId, data.productId);
                        Thread.Sleep(5000);
                        attempts ++;
                        if (attempts > 40)
                        {
                            _log.Info("HID interface opening failed after 40 attempts. Closing connection thread.");
                            retry = false;
                        }
                    }
                }

                // The device property cardTimeout, default 10, sets both connection and response
                // timeouts of the callback the device will call.
                ushort hpTimeout = (ushort)device.GetProperty("cardTimeout", 10);

                // The callback URL follows the device's PreferSsl flag. KM devices are pointed at
                // /api/hp over plain HTTP binding; all others use /hpCard with the WCF binding.
                string url = device.PreferSsl ? IISHelper.GetSslBinding(device.Ip).ToUrl(true) : IISHelper.GetBinding(device.Ip).ToUrl(true);
                WebResourceWithTimeout service = new WebResourceWithTimeout
                {
                    binding = Binding.WCF_WS_HTTP_8742_Local,
                    connectionTimeout = hpTimeout,
                    responseTimeout = hpTimeout,
                    uri = $"{url}/hpCard"
                };
                if (device.Vendor == Vendors.KM)
                {
                    service.binding = Binding.HTTP;
                    service.uri = $"{url}/api/hp";
                }

                try
                {
                    // After reading starts, the cache entry's LastOrdinal is reset to 0. Add then
                    // accepts any ordinal above 0 from the new session instead of dropping it as
                    // stale.
                    proxy.HidStartReading(data.accessoryContextId, data.serverContextId, service);
                    if (!_cache.ContainsKey(data.serverContextId))
                    {
                        _cache.TryAdd(data.serverContextId, new CardReaderInfo());
                    }
                    else
                    {
                        _cache[data.serverContextId].LastOrdinal = 0;
                    }
                }
                catch (Exception e)
                {
                    _log.Warn("Cannot start reading from {0} with accessory context {1}. ({2})", data.serverContextId, data.accessoryContextId, e.Message);
                }
            }
            else if (data.eventCode == OwnedAccessoryEventCode.RemoteDevicePeerDisconnected)
            {                
                // Dropping the cache entry discards any half-assembled card; the next session gets
                // a new entry.
                if (_cache.ContainsKey(data.serverContextId))
                {
                    _cache.TryRemove(data.serverContextId, out _);
                }
 
                var proxy = GetProxy(device);
                // Reading is stopped only if active before the interface is closed; failures here
                // propagate out of the event handler.
                if (proxy.HidGetInfo(data.accessoryContextId).isReading)
                {
                    proxy.HidStopReading(data.accessoryContextId);
                }
                proxy.HidClose(data.accessoryContextId);
            }            
        }

        /// <summary>
        /// Sends an ASCII command as a feature report and returns the feature report read back,
        /// decoded as ASCII.
        /// </summary>
        private string HidInfo(IAccessoriesProxy proxy, string context, string cmd)
        {
            HidReport report = new HidReport
            {                
                reportType = HidReportType.Feature
            };
            _log.Trace("Sending config: {0}", cmd);
            report.data = Encoding.ASCII.GetBytes(cmd);
            proxy.HidWriteReport(context, report);
            HidReport resp = proxy.HidReadReport(context, HidReportType.Feature);
            string str = Encoding.ASCII.GetString(resp.data);
            _log.Trace("Received config confirm: {0} -> {1}", StringUtils.ByteArrayToString(resp.data), str);
            return str;
        }

        /// <summary>
        /// Builds an accessories proxy from the device's discovery tree, using an empty password
        /// when none is stored.
        /// </summary>
        private IAccessoriesProxy GetProxy(Device device)
        {
            var device2 = CreateDiscoveryTree(device.Ip);
            var accessoriesProxyFactory = new AccessoriesProxyFactory();
            return accessoriesProxyFactory.CreateProxy(device2, device.Ip, device.DevicePassword ?? string.Empty);
        }

        /// <summary>
        /// Tries up to 10 times. After failure n it sleeps n² seconds, so the waits run 1, 4, 9 …
        /// 100 seconds, including after the tenth failure. It returns null when every attempt
        /// fails.
        /// </summary>
        private OXPdDiscoveryTree CreateDiscoveryTree(string ip)
        {
            HewlettPackardLayer.TrustDevice(ip);
            OXPdDiscoveryTree tree = null;
            int attempts = 0;
            while (tree == null && attempts < 10)
            {
                try
                {
                    attempts++;
                    tree = DiscoveryTreeTranslator.GetOXPdDiscoveryTree(ip);
                }
                catch (Exception e)
                {
                    _log.Error("Cannot get OXPd discovery tree (device {0} is probably booting). Attempt: {1}", ip, attempts, e);
                    Thread.Sleep(1000 * attempts * attempts);
                }
            }
            return tree;
        }

        /// <summary>
        /// Sets the ordinal mark for an IP, creating an entry with that mark when none exists.
        /// </summary>
        internal static void Update(string ip, uint ordinal)
        {
            if(!_cache.ContainsKey(ip)){               
                _cache.TryAdd(ip, new CardReaderInfo(ordinal));
            }
            else{
                _cache[ip].LastOrdinal = ordinal;
            }            
        }

        /// <summary>
        /// The caller's address comes from the WCF remote endpoint and is replaced by
        /// X-Forwarded-For when that header is present. Only when the result is empty is the hp_ip
        /// cookie of the current HTTP context used.
        /// </summary>
        private string GetIp()
        {
            var properties = OperationContext.Current.IncomingMessageProperties;
            var endpoint = properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            string ip = endpoint.Address;
            if (properties.Keys.Contains(HttpRequestMessageProperty.Name))
            {
                HttpRequestMessageProperty prop = properties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
                if (prop != null && prop.Headers["X-Forwarded-For"] != null)
                {
                    ip = prop.Headers["X-Forwarded-For"];
                }
            }

            var context = HttpContext.Current;
            if (!string.IsNullOrEmpty(ip))
            {
                _log.Trace("Loaded remote ip from headers: {0}", ip);
            }

            else if (context != null && context.Request != null && context.Request.Cookies != null)
            {
                ip = context.Request.Cookies["hp_ip"]?.Value;
                _log.Trace("Loaded remote ip from cookies: {0}", ip);
            }
            else
            {
                _log.Warn("http context / request or cookie is empty");
            }
            return ip;
        }
    }

    /// <summary>
    /// Reassembles one card number from parts that arrive in separate events, each tagged with an
    /// increasing ordinal. The part flagged Last ends a number.
    /// </summary>
    public class CardReaderInfo
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Ordinal of the last consumed part; Add ignores parts at or below it, except ordinal 1.
        /// </summary>
        public uint LastOrdinal { get; set; }        

        public IDictionary<uint, CardReaderPart> Parts
        {
            get; set;
        }

        public CardReaderInfo() : this(0)
        {
        }

        public CardReaderInfo(uint ordinal)
        {
            LastOrdinal = ordinal;
            Parts = new ConcurrentDictionary<uint, CardReaderPart>();
        }

        /// <summary>
        /// Ordinal 1 is always accepted and resets the mark to 0, so a reader that restarts
        /// numbering is not locked out. A part with a repeated ordinal overwrites the stored one.
        /// </summary>
        public void Add(uint ordinal, bool end, string data)
        {            
            if (ordinal > LastOrdinal || ordinal == 1)
            {
                if(ordinal == 1)
                {
                    LastOrdinal = 0;
                }
                Parts[ordinal] = new CardReaderPart { Ordinal = ordinal, Data = data, Last = end };
                _log.Trace("Received data {0}.: {1} ({2})", ordinal, data, end);
            } 
            else
            {
                _log.Warn("Received ordinal ({0}) < last value ({1}).. ignoring.", ordinal, LastOrdinal);
            }
        }

        /// <summary>
        /// Walks ordinals from highest down. The highest Last part starts the check, and each lower
        /// non-Last part must follow it with no gap. The walk stops at an earlier Last part, which
        /// becomes LastOrdinal, or at the end, where the chain must reach LastOrdinal. Example:
        /// LastOrdinal 4, parts 5, 6 and 7 (Last) gives last 6, 5 then 4, so it returns true.
        /// Without part 6, 5 ≠ 6 and it returns false.
        /// </summary>
        public bool IsFinished()
        {            
            
            bool r = false;
            var sc = Parts.Keys.OrderByDescending((e) => e);
            CardReaderPart p = null;
            bool found = false;
            uint last = 0;
            for (var i = 0; i < sc.Count(); i++)
            {
                p = Parts[sc.ElementAt(i)];
                if (p.Last == true)
                {
                    if (found == true)
                    {
                        i = sc.Count();
                        last = p.Ordinal;
                        LastOrdinal = p.Ordinal;
                    }
                    else
                    {
                        found = true;
                        r = true;
                        last = p.Ordinal - 1;
                    }
                }
                else
                {
                    if (found == true)
                    {
                        r &= last == p.Ordinal;
                        last -= 1;
                    }
                    

                }
            } 
            
            return r && last==LastOrdinal;
        }

        /// <summary>
        /// Must follow a true IsFinished, which ensures a Last part exists. It prepends part data
        /// downward from the highest Last part and removes each used part. Example: 5 "AB", 6 "CD",
        /// 7 "EF" (Last) gives "ABCDEF" and LastOrdinal 7.
        /// </summary>
        public string Pop()
        {
            var sc = Parts.Keys.OrderByDescending((e) => e).ToList();
            StringBuilder b = new StringBuilder();
            CardReaderPart p;
            var i = 0;
            // Skips parts above the highest Last part; they are not included in the result.
            while ((p = Parts[sc.ElementAt(i++)]) != null)
            {
                if (p.Last == true)
                {
                    break;
                }
            }
            LastOrdinal = p.Ordinal;
            while (p != null)
            {
                b.Insert(0, p.Data);
                Parts.Remove(p.Ordinal);
                if (sc.Count > i)
                {
                    p = Parts[sc.ElementAt(i++)];
                    // An earlier Last part ends the current number; the parts below it are removed
                    // by the final loop.
                    if (p.Last == true)
                    {
                        break;
                    }
                }
                else
                {
                    p = null;
                } 
            }            
            while (sc.Count > i)
            {
                p = Parts[sc.ElementAt(i++)];
                Parts.Remove(p.Ordinal);
            }
            return b.ToString();
        }
    }

    /// <summary>
    /// One received piece of a card number with its ordinal and whether it ends the number.
    /// </summary>
    public class CardReaderPart
    {
        public uint Ordinal { get; set; }
        public string Data { get; set; }
        public bool Last { get; set; }
    }
    
    /// <summary>
    /// Reader configurations marked UsbKeyboardMode use the Elatec decoding; all others, including
    /// unknown vendor/product pairs, use the HP decoding.
    /// </summary>
    class HidDataReaderFactory
    {
        public static IHidDataReader Create(int vendor, int product)
        {
            var config = HpCardReader.Parse(vendor, product);
            if (config != null && config.UsbKeyboardMode)
            {
                return new ElatecReader();
            }
            return new HpReader();
        }
    }

    /// <summary>
    /// Shared state for one decoding pass: accumulated text and whether an end marker was seen.
    /// </summary>
    abstract class HidDataReader : IHidDataReader
    {
        protected StringBuilder _result = new StringBuilder();
        protected bool _finish;

        public abstract void Read(HidReport[] data);

        public bool IsFinished()
        {
            return _finish;
        }

        public string Result()
        {
            return _result.ToString();            
        }
    }

    /// <summary>
    /// Decodes keyboard-style reports one byte at a time. A 0x02 byte marks the next byte as
    /// shifted; shift state resets at each report.
    /// </summary>
    class ElatecReader : HidDataReader
    {
        /// <summary>
        /// Characters that arrive after the end marker are collected here and placed before the
        /// main text when Read ends.
        /// </summary>
        private StringBuilder _prefix = new StringBuilder();

        public override void Read(HidReport[] data)
        {
            foreach (HidReport h in data)
            {
                bool shift = false;
                foreach (byte b in h.data)
                {
                    if (b == 0)
                    {
                        continue;
                    }

                    // Byte 40 sets the finish flag and produces no character; later bytes go into
                    // the prefix buffer.
                    if (b == 40)
                    {
                        _finish = true;
                        continue;
                    }

                    // A second 0x02 while already shifted is not a marker; it falls through and is
                    // decoded as a shifted value.
                    if (b == 0x02)
                    {
                        if (!shift)
                        {
                            shift = true;
                            continue;
                        }
                    }

                    // Shifted bytes add 61, for example 4 becomes 65 ('A'). Other bytes add 19,
                    // and anything above '9' becomes '0', for example 30 becomes '1', 38 becomes
                    // '9' and 39 becomes '0'. Zero bytes are skipped before this point.
                    byte val = b;
                    if (shift)
                    {
                        val += 61;
                    }
                    else
                    {
                        val += 19;
                        if (val > '9')
                        {
                            val = 48;
                        }
                    }
                    shift = false;
                    
                    if (_finish)
                    {
                        _prefix.Append((char)val);
                    }
                    else
                    {
                        _result.Append((char)val);
                    }                    
                }
            }
            _result.Insert(0, _prefix);
        }    
    }

    /// <summary>
    /// Treats report bytes as ASCII text ended by 0x0D. The carriage return sets the finish flag,
    /// and the next byte after it clears the buffer and starts a new number. Example: "AB\rCD\r"
    /// ends with result "CD" and finished true.
    /// </summary>
    class HpReader : HidDataReader
    {     
        public override void Read(HidReport[] data)
        {
            foreach (var dt in data)
            {
                foreach (var dd in dt.data)
                {
                     if (dd != 0xD)
                    {
                        if (_finish == true)
                        {
                            _finish = false;
                            _result.Clear();
                        }
                        _result.Append((char)dd);
                    }
                    else
                    {
                        _finish = true;
                    }
                }
            }                        
        }      
    }
}
