/*
 * Gives admins endpoints that run a user import, from configured directory sources (Google or
 * LDAP) or from a CSV file, on a background task and report its progress. The static RunningTask
 * lets only one import run at a time across all requests. The static Result is shared too:
 * importer events update it, and GetStatus, End and LastResult read it. Each start builds a new
 * database context and set of repositories and saves the session language for translation while
 * the task runs. End clears the task once it has completed, and LastResult rebuilds a summary from
 * the event log when Result has no start time.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Storage.Helpers;
using ZenmeBex.Web.Cluster;
using ZenmeBex.Web.Models;
using ZenmeBex.Web.UserImport;
using ZenmeBex.Web.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Net.Http;

namespace ZenmeBex.Web.Controllers
{
  [Authorize(Roles = "Admin")]
  public class UserImportController : BaseController
  {
    /// <summary>
    /// This is shared by every request and controller instance, and it is replaced each time an
    /// import starts.
    /// </summary>
    public static SyncResult Result = new SyncResult("Unknown", "Unknown");

    /// <summary>
    /// Begin and CsvBegin start a new import only when this is null or completed.
    /// </summary>
    private static Task<string> RunningTask;
    private IUserRepository userRepo;
    private ICredentialRepository credRepo;
    private IDepartmentRepository deptRepo;
    private IGroupRepository _groupRepo;
    private IEventLogRepository _eventRepo;
    private IProjectRepository _projectRepo;
    private ZenmeBexDbContext _context;
    private readonly Config _config;

    private const string langKey = "po:language";
    private string lang;
    private NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

    public UserImportController(IEventLogRepository eventRepo, Config config)
    {
      _eventRepo = eventRepo;
      _config = config;
    }

    /// <summary>
    /// Every repository shares one new context with automatic change detection turned off. The
    /// injected _eventRepo is replaced here, so events written during the import go through the
    /// same context as the importer.
    /// </summary>
    private void InitDbContext()
    {
      _context = new ZenmeBexDbContext();
      _context.Configuration.AutoDetectChangesEnabled = false;
      userRepo = new UserRepository(_context);
      credRepo = new CredentialRepository(_context);
      deptRepo = new DepartmentRepository(_context);
      _groupRepo = new GroupRepository(_context);
      _eventRepo = new EventLogRepository(_context);
      _projectRepo = new ProjectRepository(_context);
    }

    public ActionResult Begin()
    {
      string resultState = "Unknown";
      if (RunningTask == null || RunningTask.IsCompleted)
      {
        InitDbContext();
        // The language is saved in a field so that __ can still apply it when Session is null.
        lang = Session != null ? (string)Session[langKey] : "en";

        Result = new SyncResult("Unknown", __("Unknown"));
        RunningTask = Task.Factory.StartNew(() =>
        {
          return RunImport();
        });
        resultState = "Started";
      }
      // "Unknown" is returned when an import is already running and no new one was started.
      return Json(new { ResultState = resultState, Text = __(resultState) }, JsonRequestBehavior.AllowGet);
    }

    public ActionResult CsvBegin(CsvImportViewModel model)
    {
      string resultState = "Unknown";

      if (RunningTask == null || RunningTask.IsCompleted)
      {
        InitDbContext();

        lang = (string)Session[langKey];
        Result = new SyncResult("Unknown", __("Unknown"));
        if (model.Upload != null)
        {
          // Each upload is written to the same temp file name, replacing any earlier one. Without
          // an upload, model.Path is used as sent.
          string file = Path.Combine(Path.GetTempPath(), "import.csv");
          model.Upload.SaveAs(file);
          model.Path = file;
        }
        RunningTask = Task.Factory.StartNew(() =>
        {
          return CsvImport(model.Path);
        });
        resultState = "Started";

        return Json(new { ResultState = resultState, Text = __(resultState) }, JsonRequestBehavior.AllowGet);
      }
      else
      {
        return Json(new { ResultState = resultState, Text = __(resultState) }, JsonRequestBehavior.AllowGet);
      }
    }

    /// <summary>
    /// Saves the directory settings first, so the import below reads the updated _config.Ads.
    /// </summary>
    [HttpPost]
    public ActionResult Begin(ConfigViewModel conf)
    {
      CheckAdChanges(conf);
      return Begin();
    }

    /// <summary>
    /// Prepare authorization url to redirect.
    /// </summary>
    [HttpPost]
    public ActionResult Authorize(ConfigViewModel conf, string authsource)
    {
      CredentialSource source;
      // The result of TryParse is not checked; input that does not parse leaves the default enum
      // value. First throws if no saved entry has that source.
      Enum.TryParse<CredentialSource>(authsource, out source);

      CheckAdChanges(conf);
      return GetRefreshToken(_config.Ads.Where(a => a.Source == source).First());
    }

    private ActionResult GetRefreshToken(AdConfig refresh)
    {
      string authUrl = GoogleAuthenticationHelper.GetDirectoryAuthorizationUrl(Request.Url, refresh);

      return Json(new { ResultState = "RefreshToken", RefreshUrl = authUrl }, JsonRequestBehavior.AllowGet);
    }

    [HttpPost]
    public ActionResult SaveAdChanges(ConfigViewModel conf)
    {
      CheckAdChanges(conf);
      return Json(new { Success = true, Text = __("Changes were successfully saved.") });
    }


    /// <summary>
    /// Keeps only configured entries and fills any empty password from the saved entry with the
    /// same source, or null if there is none. ToList always creates a new list, so this reference
    /// comparison is always true and the configuration is saved on every call.
    /// </summary>
    private AdConfig CheckAdChanges(ConfigViewModel conf)
    {
      AdConfig googleConf = null;

      List<AdConfig> configured = conf.AdConfig.Where(e => e.IsConfigured()).ToList();
      // The page shows no saved password or client secret: one left empty keeps the saved one.
      foreach (var ad in configured.Where(e => string.IsNullOrEmpty(e.Credentials.Password)))
      {
        ad.Credentials.Password = _config.Ads.FirstOrDefault(e => e.Source == ad.Source)?.Credentials?.Password;
      }
      if (configured != _config.Ads)
      {
        _config.Ads = configured;
        ConfigHelper.SaveConfiguration(_config);

        googleConf = _config.Ads.FirstOrDefault(e => e.Type == LdapType.Google && string.IsNullOrEmpty(e.HomeFolderAttribute));
      }
      return googleConf;
    }

    public ActionResult GetStatus()
    {
      return Json(Result, JsonRequestBehavior.AllowGet);
    }

    /// <summary>
    /// The task is cleared only once it has completed. WaitAll on a faulted task rethrows its
    /// exception as an AggregateException.
    /// </summary>
    public ActionResult End()
    {

      if (RunningTask != null)
      {
        if (RunningTask.IsCompleted)
        {
          Task.WaitAll(RunningTask);
          RunningTask = null;
        }
      }

      return Json(Result);
    }

    /// <summary>
    /// Sets the state to progress 3 on start and to 100 on finish or failure. A missing file is
    /// logged and recorded as an error. The method returns "ok" in every case.
    /// </summary>
    private string CsvImport(string path)
    {

      CreateEvent(EventLevel.Info, 3, "Running", __("CSV import has been started"));
      if (System.IO.File.Exists(path))
      {
        var source = new CsvSource
        {
          Path = path
        };
        bool success = RunImport(new CsvSource[] { source });
        CreateEvent(
          success ? EventLevel.Success : EventLevel.Error,
          100,
          success ? "Finished" : "Error",
          __("CSV import has been finnished."));
      }
      else
      {
        Log.Error("CSV file {0} doesn't exist.", path);
        CreateEvent(EventLevel.Error, 100, "Error", __("CSV file doesn't exist."));
      }
      return "ok";
    }

    /// <summary>
    /// Links importer events to event-log entries and to the counters and progress on Result. Error
    /// and status messages are translated first and then formatted with their parameters.
    /// </summary>
    private bool RunImport(IList<IImportSource> sources)
    {
      var imp = new UserImporter(credRepo, userRepo, _groupRepo, deptRepo, _projectRepo, sources);
      imp.Context = _context;
      imp.OnUserCreated += user =>
      {
        CreateEvent(user, EventLevel.Insert, string.Format(__("Adding user {0}"), user.UserName));
        Result.Inserted++;
      };
      imp.OnUserUpdated += user =>
      {
        CreateEvent(user, EventLevel.Update, string.Format(__("Updating user {0}"), user.UserName));
        Result.Updated++;
      };
      imp.OnUserDeleted += user =>
      {
        CreateEvent(user, EventLevel.Delete, string.Format(__("Removing user {0}"), user.UserName));
        Result.Deleted++;
      };
      imp.OnError += (msg, pars) => CreateEvent(null, EventLevel.Warning, string.Format(__(msg), pars));

      imp.OnProgressChange += (progress) => Result.Progress = progress;
      imp.OnStatusChange += (msg, pars) => CreateEvent(null, EventLevel.Info, string.Format(__(msg), pars));
      return imp.Import();
    }

    /// <summary>
    /// Each message is written to the debug log and stored as an Import event with the current time
    /// and the user, if any.
    /// </summary>
    private void CreateEvent(User user, EventLevel level, string msg = null)
    {
      _log.Debug(msg);
  
      EventLog eventLog = new EventLog()
      {
        Source = EventSource.Import,
        Level = level,
        AccessTime = DateTime.Now,
        User = user,
        Value = msg
      };
      _eventRepo.Update(eventLog);
    }

    /// <summary>
    /// Also sets the shared Result to the given progress, the state key, its translation and the
    /// message.
    /// </summary>
    private void CreateEvent(EventLevel level, int progress, string state, string message)
    {
      CreateEvent(null, level, message);
      Result.State(progress, state, __(state), message);
    }

    /// <summary>
    /// Builds one source per configured entry, in config order: a Google-type entry gets a
    /// GoogleSource and every other type an LdapSource. The start is recorded at progress 1.
    /// </summary>
    private string RunImport()
    {
      CreateEvent(EventLevel.Info, 1, "Running", __("AD import has been started"));

      var sources = new List<IImportSource>();
      foreach (var conf in _config.Ads)
      {
        IImportSource src;
        if (conf.Type == LdapType.Google)
        {
          src = new GoogleSource(conf);
        }
        else
        {
          src = new LdapSource
          {
            Config = conf,
          };
        }
        sources.Add(src);
      }


      bool success = RunImport(sources);
      CreateEvent(
        success ? EventLevel.Success : EventLevel.Error,
        100,
        success ? "Finished" : "Error",
        __("AD import has been finnished."));
      return "ok";
    }

    /// <summary>
    /// When there is no session but a language was saved and a request exists, the first entry of
    /// Request.UserLanguages is overwritten before the base translation runs.
    /// </summary>
    public override string __(string key)
    {
      if (Session == null && !string.IsNullOrEmpty(lang) && Request != null)
      {
        Request.UserLanguages[0] = lang;
      }
      return base.__(key);
    }

    /// <summary>
    /// Called when the user reentered the page
    /// </summary>
    public ActionResult LastResult()
    {
      // The summary is rebuilt only when Result is null or its Start still has the default value.
      // The run start is the smallest Info id after the last Success or Error that comes before
      // the newest Info. For example, Info ids 10, 12, Success 20 and Info 25, 27 give newest 27,
      // prevEnd 20 and run start 25.
      if (Result == null || Result.Start.Ticks == 0)
      {
        Result = new SyncResult("Unknown", __("Unknown"));
        var end = _eventRepo.All()
          .Where(e => e.Source == EventSource.Import && e.Level == EventLevel.Info)
          .ToList();

        long lastStart = end != null && end.Count > 0 ? end.Max(e => e.Id) : 0;
        if (lastStart > 0)
        {
          long prevEnd = _eventRepo.All()
            .Where(e => e.Source == EventSource.Import && (e.Level == EventLevel.Success || e.Level == EventLevel.Error))
            .ToList()
            .Where(e => e.Id < lastStart)
            .Select(e => (long)e.Id)
            .DefaultIfEmpty(0)
            .Max();
          lastStart = end.Where(e => e.Id > prevEnd).Min(e => e.Id);
          var logs = _eventRepo.All().Where(e => e.Source == EventSource.Import && e.Id >= lastStart);
          // Success counts first, so a run with both success and error entries is shown as
          // Finished; a run with neither stays Unknown.
          if (logs.Any(e => e.Level == EventLevel.Success))
          {
            Result = new SyncResult("Finished", __("Finished"));
          }
          else if (logs.Any(e => e.Level == EventLevel.Error))
          {
            Result = new SyncResult("Error", __("Error"));
          }
          // The start time comes from the first matching log, and the counts tally the Insert,
          // Update and Delete events since the run start.
          Result.Start = logs.First().AccessTime;
          Result.Inserted = logs.Count(e => e.Level == EventLevel.Insert);
          Result.Updated = logs.Count(e => e.Level == EventLevel.Update);
          Result.Deleted = logs.Count(e => e.Level == EventLevel.Delete);
        }
      }
      return View(Result);
    }
  }
}
