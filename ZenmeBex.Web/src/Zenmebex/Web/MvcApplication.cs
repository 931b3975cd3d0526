/*
 * Starts and configures the web application. Application_Start builds the Windsor container, loads
 * config.json and the license into it and into StaticHolder, and sets up EF migrations. It then
 * registers the device display modes, the areas, Web API and the MVC and WCF routes, and creates
 * the working folders. Finally it initialises the scan and OCR pools and starts rule syncing and,
 * when FTP is configured, a directory monitor. On each request, the handlers added in Init refresh
 * this node's last-seen time, rebuild the principal from the forms cookie and turn off caching for
 * area pages. Application_End disposes the container and the monitor.
 */
using Castle.Core;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Diagnostics;
using Castle.Windsor.Installer;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Dao;
using ZenmeBex.Dao.Migrations;
using ZenmeBex.Rules;
using ZenmeBex.ScanBackend;
using ZenmeBex.Web.Areas.Client;
using ZenmeBex.Web.Areas.Mfp;
using ZenmeBex.Web.Areas.Terminal;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.hp;
using ZenmeBex.Web.i18n;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Plumbing;
using ZenmeBex.Web.StaSupport;
using ZenmeBex.Web.Tasks;
using ZenmeBex.Web.UserImport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Web.WebPages;
using ZenmeBex.Converter;
using System.Web.UI;
using System.Diagnostics;
using Configuration = ZenmeBex.Dao.Migrations.Configuration;

namespace ZenmeBex.Web
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801
    public class MvcApplication : HttpApplication, IContainerAccessor
    {
        /// <summary>
        /// Reference to singleton IOC container.
        /// </summary>
        public static IWindsorContainer Container { get; private set; }
        private Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Explicit implementation of Castle's IContainerAccessor; it hands out the same static
        /// container that BootstrapContainer creates.
        /// </summary>
        IWindsorContainer IContainerAccessor.Container { get { return Container; } }
        /// <summary>
        /// Created in Application_Start only when FTP is configured, so it can be null here and in
        /// Application_End.
        /// </summary>
        private DirectoryMonitor monitor;
        /// <summary>
        /// Static so that the license LoadLicense sets once is the same object the background task
        /// in Application_Start later writes AllowAbbyy on.
        /// </summary>
        private static LicenseInfo _license;

        // Subscribed in Init, after the modules: Mono's System.Web runs handlers added in the
        // constructor before the modules' ones (IIS runs the application's last), and the
        // authentication handler needs the user that FormsAuthenticationModule sets.
        public override void Init()
        {
            base.Init();
            EndRequest += DisableCache;
            AuthenticateRequest += Application_AuthenticationRequest;
            BeginRequest += KeepNodeAlive;
        }

        /// <summary>
        /// The job lists leave out the jobs of nodes not seen for ten minutes, so each request
        /// marks this server as seen (written at most every three minutes).
        /// </summary>
        private void KeepNodeAlive(Object sender, EventArgs e)
        {
            ClusterNodeHelper.UpdateLastAction();
        }

        /// <summary>
        /// Runs at the end of every request. Only responses of routes that carry an area data
        /// token, such as those of the Client, Mfp and Terminal areas registered at start, are kept
        /// out of browser history and marked no-cache, no-store and expired now.
        /// </summary>
        private void DisableCache(Object sender, EventArgs e)
        {
            if (Request.RequestContext.RouteData.DataTokens["area"] != null)
            {
                var cache = Context.Response.Cache;
                cache.SetAllowResponseInBrowserHistory(false);
                cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                cache.SetNoStore();
                cache.SetExpires(DateTime.Now);
                cache.SetValidUntilExpires(true);
            }
        }
        /// <summary>
        /// The ticket's UserData holds the user as JSON, and the user's Interface value becomes the
        /// principal's single role. The principal is replaced only when Context.User is already
        /// set, and it keeps that identity. A missing or empty cookie leaves the request unchanged,
        /// and a decryption or JSON error is logged, not thrown, so the request goes on with the
        /// user it already had.
        /// </summary>
        private void Application_AuthenticationRequest(Object sender, EventArgs e)
        {
            var FormsCookieName = FormsAuthentication.FormsCookieName;
            HttpCookie authCookie = Context.Request.Cookies[FormsCookieName];

            if (authCookie != null && !String.IsNullOrEmpty(authCookie.Value))
            {
                try
                {
                    FormsAuthenticationTicket authTicket = FormsAuthentication.Decrypt(authCookie.Value);
                    if (authTicket != null)
                    {
                        User user = JsonConvert.DeserializeObject<User>(authTicket.UserData);
                        List<string> role = new List<string>();
                        role.Add(user.Interface.ToString());
                        if (Context.User != null)
                        {
                            IIdentity identity = (Context.User != null) ? Context.User.Identity : new GenericIdentity(user.UserName);
                            Context.User = new ZenmeBexPrincipal(user, identity, role);
                        }
                    }
                    else
                    {
                        _log.Trace("Cannot decrypt cookies");
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Cookies error!");
                }
            }
        }
        /// <summary>
        /// Each detector reads the overridden user agent, which falls back to the request's own, so
        /// a browser override set through MVC also switches the display mode; a null user agent
        /// never matches.
        /// </summary>
        private bool IsAntGalio(HttpContextBase context)
        {
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && userAgent.IndexOf("ANTGalio") > 0;
        }

        /// <summary>
        /// Ordinal, case-insensitive token search; either of the two tokens selects the hp views.
        /// </summary>
        private bool IsHp(HttpContextBase context)
        {
            var browser = context.GetOverriddenBrowser();
            var variable = context.GetVaryByCustomStringForOverriddenBrowser();
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && (userAgent.IndexOf("WJ", StringComparison.OrdinalIgnoreCase) >= 0
                || userAgent.IndexOf("UI:Omni", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Either HPCloudAppBrowser or Trident selects the hppro views, but only when the hp and
        /// ant modes, which come earlier in the list, did not match.
        /// </summary>
        private bool IsHpPro(HttpContextBase context)
        {
            var browser = context.GetOverriddenBrowser();
            var variable = context.GetVaryByCustomStringForOverriddenBrowser();
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && (userAgent.IndexOf("HPCloudAppBrowser", StringComparison.OrdinalIgnoreCase) >= 0
                || userAgent.IndexOf("Trident", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private bool IsEpson(HttpContextBase context)
        {
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && userAgent.IndexOf("EpsonHello", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private bool IsCanon(HttpContextBase context)
        {
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && (userAgent.IndexOf("Canon", StringComparison.OrdinalIgnoreCase) >= 0
                || userAgent.IndexOf("NetFront/3.4", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Either model-family token, TASKalfa or ECOSYS, selects the kyocera views.
        /// </summary>
        private bool IsKyocera(HttpContextBase context)
        {
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && (userAgent.IndexOf("TASKalfa", StringComparison.OrdinalIgnoreCase) >= 0
                || userAgent.IndexOf("ECOSYS", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private bool IsLexmark(HttpContextBase context)
        {
            string userAgent = context.GetOverriddenUserAgent();
            return userAgent != null && userAgent.IndexOf("LexmarkWebClient", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The time of each step is appended to res and logged at the end as one line, for example
        /// "Start procedure: init: 1.2s, db: 0.4s, areas/api/rules: 0.8s, license: 0.1s, total:
        /// 3.45s". The step watch restarts after each segment, while overall runs throughout.
        /// </summary>
        protected void Application_Start()
        {
            StringBuilder res = new StringBuilder("Start procedure: ");
            Stopwatch overall = new Stopwatch();
            Stopwatch step = new Stopwatch();
            step.Start();
            overall.Start();
            _log.Info("Starting ZenmeBex v{0} ({1:yyyyMMdd}).", VersionInfo.ToString(), VersionInfo.ReleaseDate);
            // Must run before LoadConfig and LoadLicense, which both register their results in
            // Container.
            BootstrapContainer();
            // Web API controllers are resolved from the same kernel that serves MVC controllers.
            GlobalConfiguration.Configuration.DependencyResolver = new Plumbing.DependencyResolver(Container.Kernel);
            var configuration = LoadConfig();
            // StaticHolder gets the same Config instance that LoadConfig registered in the
            // container.
            StaticHolder.HomeDirectory = Server.MapPath("~");
            StaticHolder.Configuration = configuration;
            res.Append("init: ").AppendFormat("{0:0.0}s", step.Elapsed.TotalSeconds);
            step.Restart();
            // The migrate-to-latest initializer acts when a ZenmeBexDbContext is first used, so it
            // is set before any database work that follows.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<ZenmeBexDbContext, Configuration>());
            ClusterNodeHelper.UpdateNodeInfo();
            res.Append(", db: ").AppendFormat("{0:0.0}s", step.Elapsed.TotalSeconds);
            step.Restart();

            // ANT has unreadable useragent, so browser cap has to be overriden (no real attributes for ANT)
            DisplayModeProvider.Instance.Modes.Insert(0, new DefaultDisplayMode("hp") { ContextCondition = new Func<HttpContextBase, bool>(IsHp) });
            // Modes are tried in list order, and the first whose condition holds picks the view
            // suffix, for example Index.hp.cshtml. Inserting at positions 0 to 6 puts every device
            // mode ahead of MVC's built-in ones, so a user agent with both WJ and Trident gets hp,
            // not hppro.
            DisplayModeProvider.Instance.Modes.Insert(1, new DefaultDisplayMode("ant") { ContextCondition = new Func<HttpContextBase, bool>(IsAntGalio) });
            DisplayModeProvider.Instance.Modes.Insert(2, new DefaultDisplayMode("hppro") { ContextCondition = new Func<HttpContextBase, bool>(IsHpPro) });
            DisplayModeProvider.Instance.Modes.Insert(3, new DefaultDisplayMode("epson") { ContextCondition = new Func<HttpContextBase, bool>(IsEpson) });
            DisplayModeProvider.Instance.Modes.Insert(4, new DefaultDisplayMode("canon") { ContextCondition = new Func<HttpContextBase, bool>(IsCanon) });
            DisplayModeProvider.Instance.Modes.Insert(5, new DefaultDisplayMode("kyocera") { ContextCondition = new Func<HttpContextBase, bool>(IsKyocera) });
            DisplayModeProvider.Instance.Modes.Insert(6, new DefaultDisplayMode("lexmark") { ContextCondition = new Func<HttpContextBase, bool>(IsLexmark) });

            // Areas are registered before RegisterRoutes, so their routes come ahead of the
            // Default route in RouteTable.
            this.RegisterArea<ClientAreaRegistration>();
            this.RegisterArea<MfpAreaRegistration>();
            this.RegisterArea<TerminalAreaRegistration>();
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
            string appDataDir = Server.MapPath("~/App_Data/");
            // The folders are created on every start; CreateDirectory leaves existing folders as
            // they are.
            Directory.CreateDirectory(string.Format("{0}/Spooler/", appDataDir));
            Directory.CreateDirectory(string.Format("{0}/Upload/", appDataDir));
            Directory.CreateDirectory(string.Format("{0}/Scan2ZenmeBex/", appDataDir));
            string rulesDirectory = string.Format("{0}/Rules/", appDataDir);
            Directory.CreateDirectory(rulesDirectory);
            // The sessions folder has to exist before RemoveOldData enumerates it, since
            // enumerating a missing folder throws.
            Directory.CreateDirectory(string.Format(@"{0}/zenmebex/sessions/", Path.GetTempPath()));
            Directory.CreateDirectory(string.Format(@"{0}/zenmebex/jba/", Path.GetTempPath()));
            Directory.CreateDirectory(string.Format(@"{0}/zenmebex/fiery/", Path.GetTempPath()));
            RemoveOldData(Path.Combine(Path.GetTempPath(), @"zenmebex"));
            // RuleHolder gets the mail settings through a callback, so it reads
            // StaticHolder.Configuration.Mail each time it needs them rather than a value taken
            // now.
            RuleHolder.Instance = new RuleHolder(rulesDirectory);
            RuleHolder.Instance.OnMailConfig += () => StaticHolder.Configuration.Mail;
            res.Append(", areas/api/rules: ").AppendFormat("{0:0.0}s", step.Elapsed.TotalSeconds, step.Elapsed.Milliseconds);
            step.Restart();
            // LoadLicense must come before the task below, which writes AllowAbbyy on the license
            // loaded here.
            LoadLicense();
            res.Append(", license: ").AppendFormat("{0:0.0}s", step.Elapsed.TotalSeconds, step.Elapsed.Milliseconds);
            // Startup does not wait for this task; AllowAbbyy keeps the value the license loaded
            // until OCREngine.LoadStaticInfo returns.
            Task.Factory.StartNew(() => _license.AllowAbbyy = OCREngine.LoadStaticInfo());
            ScanPool.InitPool(configuration);
            DocumentConverterFactory.Create(".pdf");
            // The OCR pool gets the configuration, a URL built from the localhost SSL binding and
            // the App_Data folder.
            OcrPool.InitPool(configuration,  IISHelper.GetSslBinding("localhost").ToUrl(false),appDataDir);
            I18nBootstraper bootstraper = new I18nBootstraper();
            bootstraper.Register();
            LanguageHelper.AvailableReportLanguages(Server.MapPath("~/Content/report"));
            if (configuration.Ftp.IsConfigured())
            {
                // Pointed at the Scan2ZenmeBex folder created above.
                monitor = new DirectoryMonitor(configuration, Server.MapPath("~/App_Data/Scan2ZenmeBex"));
            }
            var rules = new RulesSync(rulesDirectory);
            // Rule syncing runs on a background task that is not awaited.
            Task.Factory.StartNew(rules.Run);
            res.Append(", total: ").AppendFormat("{0:0.00}s", overall.Elapsed.TotalSeconds, overall.Elapsed.Milliseconds);
            _log.Info(res);
        }

        /// <summary>
        /// Runs at startup. It deletes leftover session json and scan files, and any top-level temp
        /// folder whose name ends in six lowercase hex digits, for example "zenmebex\1a2b3c". The
        /// folder name is matched after a backslash, so this depends on Windows path separators.
        /// </summary>
        private void RemoveOldData(string temp)
        {
            // Only files directly in sessions whose names end in json or scan are removed, for
            // example a.json and b.scan; its subfolders are left.
            string sessions = string.Format(@"{0}/sessions/", temp);

            foreach (var file in Directory.EnumerateFiles(sessions, "*json"))
            {
                File.Delete(file);
            }
            foreach (var file in Directory.EnumerateFiles(sessions, "*scan"))
            {
                File.Delete(file);
            }
            Regex regex = new Regex(@"\\[0-9a-f]{6}$");
            foreach (var dir in Directory.EnumerateDirectories(temp, "*", SearchOption.TopDirectoryOnly)
                .Where(e => regex.IsMatch(e)))
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Disposes the container first, then the FTP monitor if one was created.
        /// </summary>
        protected void Application_End()
        {
            if (Container != null)
            {
                Container.Dispose();
            }
            if (monitor != null)
            {
                monitor.Dispose();
            }
        }

        /// <summary>
        /// Installs every Windsor installer in this assembly and makes MVC create controllers
        /// through the container's kernel.
        /// </summary>
        private void BootstrapContainer()
        {
            Container = new WindsorContainer();
            Container.Install(FromAssembly.This());
            ControllerBuilder.Current.SetControllerFactory(new WindsorControllerFactory(Container.Kernel));
        }

        /// <summary>
        /// One license instance is shared three ways: the static field, StaticHolder.License and a
        /// container singleton.
        /// </summary>
        private void LoadLicense()
        {
            _license = new LicenseInfo();
            _license.Load(Server.MapPath("~/App_Data/License"));
            StaticHolder.License = _license;
            Container.Register(Component.For<LicenseInfo>().Instance(_license));
        }

        /// <summary>
        /// When the file is missing, a default config is created for that path. A config still in
        /// the single-Ad layout is rewritten once into the Ads list: Source becomes Ldap0, the lone
        /// Directory moves into Directories, Ad is cleared and the result is saved. On the next
        /// start Ad is null, so this step is skipped.
        /// </summary>
        private Contracts.Configuration.Config LoadConfig()
        {
            string file = Server.MapPath("~/App_Data/config.json");
            Contracts.Configuration.Config res;
            if (System.IO.File.Exists(file))
            {
                res = JsonConvert.DeserializeObject<Contracts.Configuration.Config>(System.IO.File.ReadAllText(file));
                if (res.Ad != null)
                {
                    res.Ad.Source = CredentialSource.Ldap0;
                    if (!string.IsNullOrEmpty(res.Ad.Directory))
                    {
                        res.Ad.Directories.Add(res.Ad.Directory);
                        res.Ad.Directory = null;
                    }
                    res.Ads = new List<Contracts.Configuration.AdConfig>() { res.Ad };
                    res.Ad = null;
                    ConfigHelper.SaveConfiguration(res);
                }
            }
            else
            {
                res = Contracts.Configuration.Config.CreateDefault(file);
            }
            // IISHelper gets the cluster section on every start, whichever branch produced the
            // config.
            IISHelper.ReloadConfig(res.Cluster);
            Container.Register(Component.For<Contracts.Configuration.Config>().Instance(res));
            return res;
        }

        /// <summary>
        /// These filters apply to every MVC action; NLogErrorAttribute is added before
        /// HandleErrorAttribute.
        /// </summary>
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new NLogErrorAttribute());
            filters.Add(new HandleErrorAttribute());
        }
        /// <summary>
        /// Routes are matched in the order they are added. The order is the ignored .axd and
        /// favicon paths, download/{code}, direct/{id}, StaRoute, Default and then the HP WCF
        /// routes. For example, download/abc goes to ScanDownload.direct with code abc, and
        /// direct/5 goes to Spooler.Index with id 5.
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // Ignores favicon.ico at any depth, for example /img/favicon.ico.
            routes.IgnoreRoute("{*favicon}", new { favicon = @"(.*/)?favicon.ico(/.*)?" });
            routes.MapRoute(
                "Download",                 // Route name
                "download/{code}",         // URL with parameters
                new { controller = "ScanDownload", action = "direct" }  // Parameter defaults
            );
            routes.MapRoute(
                "DirectQueue",                 // Route name
                "direct/{id}",         // URL with parameters
                new { controller = "Spooler", action = "Index" }  // Parameter defaults
            );
            routes.Add(new StaRoute());
            // Default sends the root path to Authentication.Index and looks for controllers only
            // in ZenmeBex.Web.Controllers.
            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Authentication", action = "Index", id = UrlParameter.Optional  },  // Parameter defaults
                new {controller = @"^(?!hp).*" },
                new string[] { "ZenmeBex.Web.Controllers" }
            );
            // WCF endpoints for the HP agents, added after Default, whose constraint leaves them
            // the paths that start with "hp".
            // Mono has no ServiceRoute (System.ServiceModel.Activation): there the JIT refuses the
            // method below, the HP callbacks are not served and the rest of the application starts.
            try
            {
                RegisterHpRoutes(routes);
            }
            catch (TypeLoadException e)
            {
                LogManager.GetCurrentClassLogger().Warn("HP WCF endpoints are not available on this host: {0}", e.Message);
            }
        }

        /// <summary>
        /// Each ServiceRoute serves one WCF agent type under its prefix, for example /hpCard for
        /// CardAgent, using hosts built by MyServiceHostFactory.
        /// </summary>
        private static void RegisterHpRoutes(RouteCollection routes)
        {
            routes.Add(new ServiceRoute("hpAuthentication", new MyServiceHostFactory(), typeof(AuthenticationAgent)));
            routes.Add(new ServiceRoute("hpAuthorization", new MyServiceHostFactory(), typeof(AuthorizationAgent)));
            routes.Add(new ServiceRoute("hpStatistic", new MyServiceHostFactory(), typeof(StatisticAgent)));
            routes.Add(new ServiceRoute("hpCard", new MyServiceHostFactory(), typeof(CardAgent)));
            routes.Add(new ServiceRoute("hpScan", new MyServiceHostFactory(), typeof(ScanAgent)));
        }

        /// <summary>
        /// These header names are also the session keys their values are stored under.
        /// </summary>
        private static String uiContext = "OXPd.UIContextId";
        private static string authContext = "OXPd.AuthenticationContextId";

        /// <summary>
        /// Runs once per new session, so only the OXPd headers of the session's first request are
        /// copied.
        /// </summary>
        public void Session_Start(Object sender, EventArgs e)
        {
            var context = HttpContext.Current.Request;
            if (context.Headers[uiContext] != null)
            {
                Session[uiContext] = context.Headers[uiContext].ToString();
            }
            if (context.Headers[authContext] != null)
            {
                Session[authContext] = context.Headers[authContext].ToString();
            }
            // For a new session on /hpCard, the client address is added as an hp_ip cookie to the
            // request's cookie collection when no such cookie is there. Any error is ignored so
            // the session still starts.
            if (context.Path == "/hpCard" && (context.Cookies != null &&
                !context.Cookies.AllKeys.Contains("hp_ip")))
            {
                try
                {
                    context.Cookies.Add(new HttpCookie("hp_ip", context.UserHostAddress));
                }
                catch (Exception)
                {
                    //ignore
                }
            }
        }

        /// <summary>
        /// Register areas in WindsorContainer
        /// </summary>
        /// <typeparam name="TArea"></typeparam>
        public void RegisterArea<TArea>()
          where TArea : AreaRegistration
        {
            // TArea needs a public parameterless constructor, and the area's routes go straight
            // into RouteTable.Routes.
            AreaRegistration registration = (AreaRegistration)Activator.CreateInstance(typeof(TArea));
            AreaRegistrationContext registrationContext = new AreaRegistrationContext(registration.AreaName, RouteTable.Routes);
            string areaNamespace = typeof(TArea).Namespace;
            if (areaNamespace != null)
            {
                // The pattern, for example ZenmeBex.Web.Areas.Client.*, limits controller lookup
                // to the area's namespace and those below it.
                registrationContext.Namespaces.Add(areaNamespace + ".*");
            }
            registration.RegisterArea(registrationContext);
        }
    }
}
