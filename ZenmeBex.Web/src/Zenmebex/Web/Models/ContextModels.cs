/*
 * Holds the MVC view models for scan flows, scan parameters, sync progress, system info,
 * unauthorized access lists and user management. Most of them only carry data.
 * ScanFlowEditorViewModel builds its editor state from a ScanFlow: it builds the destination and
 * setting lists, reads the input destination's JSON settings for the flow type, and converts
 * legacy OCR zones to percentages. ScanParameterViewModel reads a parameter's Configuration JSON
 * into form fields and a select list, reloading from a file or SharePoint through
 * ExternalListHelper when the cache is stale. PrepareConfiguration then serializes those fields
 * back, rebuilding the cache as it goes.
 */
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using System;
using System.Collections.Generic;
using ZenmeBex.Contracts.Configuration;
using i18n;
using static ZenmeBex.Web.Models.ScanParameterViewModel;
using System.IO;
using ZenmeBex.Contracts.ExternalList;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Enums;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.DirectoryServices;
using System.Drawing.Printing;
using System.Linq;
using System.Web.Mvc;
using RestSharp;
using Microsoft.Win32;
using System.Security.Principal;
using Microsoft.Web.Administration;
using ZenmeBex.Dao;
using PagedList;
using ZenmeBex.Rules;

namespace ZenmeBex.Web.Models
{
	public class ScanFlowEditorViewModel
	{
		public ScanFlow ScanFlow { get; set; }
		public ImageEnhancements Enhancements { get; set; }
		public SeparationSettings Separation { get; set; }
		public ZonesDefinition ZonesDefinition { get; set; }
		public OutputSettings Output { get; set; }

		public IList<ScanSetting> ScanSettings { get; set; }

		public IEnumerable<SelectListItem> DestinationList { get; set; }
		public IEnumerable<OcrZone> Zones { get; set; }

		public bool ZoneEditor { get; set; }
		public string ZoneUrlImage { get; set; }
		public string ZoneDefinition { get; set; }

		public bool EnableIcr { get; set; }
		public bool HideSeparator { get; set; }

		public bool Landscape { get; set; }

		public string HotFolderPath { get; set; }

		public Destination InputDestination { get; set; }
		public MailboxConfiguration MailboxDestConf { get; set; }
		public FolderConfiguration HfDestConf { get; set; }

		public IEnumerable<Group> Groups { get; set; }
		public bool EnabledForEveryone { get; set; }
		public long[] SelectedGroups { get; set; }
		public bool EnabledAbby { get; set; }

		public HttpPostedFileBase SignatureCertificateFile { get; set; }
		public HttpPostedFileBase SignatureVisibleImageFile { get; set; }

		public HttpPostedFileBase WatermarkImageFile { get; set; }


		/// <summary>
		/// Parameterless constructor lets the MVC model binder create the model when a form is
		/// posted.
		/// </summary>
		public ScanFlowEditorViewModel()
		{

		}

		/// <summary>
		/// flow.ScanSettings and destinations must not be null, since Enumerable.Where and Select
		/// throw on a null source; DestinationList stays a deferred query that runs each time it is
		/// enumerated.
		/// </summary>
		public ScanFlowEditorViewModel(ILocalizing localizing, ScanFlow flow, IEnumerable<Department> departments, IEnumerable<Destination> destinations)
		{

			ScanFlow = flow;
			// Marks the flow's destination selected.
			DestinationList = destinations.Select(e => new SelectListItem { Value = e.Id.ToString(), Text = e.Name, Selected = flow.Destination != null && e.Id == flow.Destination.Id });
			// Null settings are dropped first; if none remain an empty list is used, otherwise
			// each setting is wrapped in a ScanSetting that shares the localizer.
			ScanSettings = flow.ScanSettings.Where(e => e != null).Count()>0 ? flow.ScanSettings.Where(e => e != null).Select(e => new ScanSetting(localizing, e)).ToList(): new List<ScanSetting>();
			Enhancements = flow.Enhancements();
			Separation = flow.Separation();
			ZonesDefinition = flow.ZonesDefinition();
			Output = flow.Output;

			// An empty Destination stands in for a missing input, so the switch below can read
			// ConnectionString without a null check.
			InputDestination = ScanFlow.Input != null ? ScanFlow.Input : new Destination();
			HfDestConf = new FolderConfiguration();
			MailboxDestConf = new MailboxConfiguration();
			// Both configurations start empty, and only the one that matches the flow type is
			// filled from the connection string JSON; any other flow type keeps both empty.
			switch (flow.Type)
			{
				case FlowType.HotFolder:
					HfDestConf =
							!string.IsNullOrEmpty(InputDestination.ConnectionString) ?
													JsonConvert.DeserializeObject<FolderConfiguration>(InputDestination.ConnectionString) :
													new FolderConfiguration();
					break;
				case FlowType.Mailbox:

					MailboxDestConf = !string.IsNullOrEmpty(InputDestination.ConnectionString) ?
											   JsonConvert.DeserializeObject<MailboxConfiguration>(InputDestination.ConnectionString) :
											   new MailboxConfiguration();
					break;
			}

			// Guarantees a non-null zone list so the Count and Any calls below cannot throw.
			if (ZonesDefinition.Zones == null)
			{
				ZonesDefinition.Zones = new List<OcrZone>();
			}

			// Zones with no Width are treated as legacy absolute coordinates and rescaled to
			// percentages; horizontal values are divided by maxY and vertical ones by maxX, e.g.
			// in portrait a Left of 250 becomes 250*100/500 = 50 and a Top of 350 becomes
			// 350*100/700 = 50.
			if (ZonesDefinition.Zones.Count()>0 && ZonesDefinition.Width == null)
			{
				//conversion for old zones
				int maxX = 700, maxY = 500;
				// A single landscape zone swaps the bounds for every zone in the definition, not
				// just that one.
				if (ZonesDefinition.Zones.Any(e => e.Landscape))
				{
					maxX = 500;
					maxY = 700;
				}

				foreach (var z in ZonesDefinition.Zones)
				{
					z.Left = z.Left * 100 / maxY;
					z.Top = z.Top * 100 / maxX;

					z.Width = z.Width * 100 / maxY;
					z.Height = z.Height * 100 / maxX;
				}

				// Setting Width marks the definition as converted, so building the model again
				// from the same definition skips the rescaling.
				ZonesDefinition.Width = "500";
				ZonesDefinition.Height = "700";
			}

			ZoneDefinition = "";
			// The separator is hidden for every mode except separation by page count.
			HideSeparator = Separation.Separation != SeparateMode.NumberOfPages;
		}
	}


	public class DepartmentSelection
	{
		public ZenmeBex.Contracts.Entities.Department Department { get; set; }
		public bool IsSelected { get; set; }
	}


	/// <summary>
	/// Row model for one scan parameter setting on a flow, carrying its default, lock state and the
	/// options for enum-like parameters.
	/// </summary>
	public class ScanSetting
	{
		private ILocalizing localizing;

		public long Id { get; set; }

		public string Title { get; set; }

		public string DefaultValue { get; set; }

		public bool Editable { get; set; }

		public long ParameterId { get; set; }

		public string LockIcon
		{
			get
			{
				// Font Awesome classes: editable settings show an open lock, fixed ones a closed
				// lock.
				return Editable ? "fa fa-lock-open" : "fa fa-lock";
			}
		}

		public IList<SelectListItem> SelectList { get; private set; } //in case of enum



		public ScanSetting()
		{

		}

		/// <summary>
		/// DefaultValue falls back to the parameter's own default and must be set before
		/// PrepareSelectList, which compares each option key against it.
		/// </summary>
		public ScanSetting(ILocalizing localizing, ScanParameterConfiguration ss)
		{
			this.localizing = localizing;
			Id = ss.Id;
			Title = ss.Parameter.Title;
			DefaultValue = ss.DefaultValue ?? ss.Parameter.DefaultValue;
			Editable = ss.Editable;
			ParameterId = ss.Parameter.Id;

			PrepareSelectList(ss.Parameter.Configuration);
		}

		/// <summary>
		/// JObject.Parse throws on non-object JSON; a parameter without configuration gets an
		/// empty select list.
		/// </summary>
		private void PrepareSelectList(string conf)
		{
			SelectList = new List<SelectListItem>();
			if (string.IsNullOrEmpty(conf)) return;
			var confobj = JObject.Parse(conf);

			// Each JSON property becomes one option: the key is the value and the localized
			// property value is the text, e.g. {"a":"Color"} gives Value "a" with "Color"
			// translated.
			foreach (var item in confobj)
			{
				SelectList.Add(new SelectListItem
				{
					Value = item.Key,
					Text = localizing._(item.Value.ToString()).ToString(),
					Selected = DefaultValue == item.Key
				});
			}
		}
	}



	/// <summary>
	/// Form model for editing a scan parameter; the shape of Configuration depends on Type, and the
	/// parsed fields are written back through PrepareConfiguration.
	/// </summary>
	public class ScanParameterViewModel : IValidatableObject
	{

		public long Id { get; set; }
		public string Title { get; set; }

		[Required]
		public string Key { get; set; }
		public ScanParameterType Type { get; set; }
		public string DefaultValue { get; set; }
		public bool Required { get; set; }
		public string Configuration { get; set; }
		public bool Reloaded { get; set; }

		public string MinimumValue { get; set; }

		public string MaximumValue { get; set; }

		public IList<MyListItem> Select { get; set; }
		public string Path { get; set; }
		public DateTime Timestamp { get; set; }
		public string Cache { get; set; }
		public string XmlItem { get; set; }
		public string XmlKey { get; set; }
		public string XmlValue { get; set; }
		public bool XmlAttribute { get; set; }
		public string Url { get; set; }
		public string Web { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public string Domain { get; set; }
		public string ValueField { get; set; }
		public string DisplayField { get; set; }
		public int RefreshPeriod { get; set; }



		public ScanParameterViewModel()
		{
			// The refresh period defaults to 24 hours, and the select list starts with a "---"
			// placeholder with an empty value, so loaded items are appended after it.
			RefreshPeriod = 24;
			Select = new List<MyListItem> { new MyListItem { Value = "", Text = "---" } };
		}

		public ScanParameterViewModel(ScanParameter parameter) : this()
		{
			Id = parameter.Id;
			Title = parameter.Title;
			Key = parameter.Key;
			Type = parameter.Type;
			DefaultValue = parameter.DefaultValue;
			Required = parameter.Required;
			Configuration = parameter.Configuration;

			ParseConfiguration();
		}

		/// <summary>
		/// Types not listed leave every field at its default; for Range the dictionary indexer
		/// throws if either MinimumValue or MaximumValue is missing from the JSON.
		/// </summary>
		private void ParseConfiguration()
		{
			if (string.IsNullOrEmpty(Configuration)) return;

			switch (Type)
			{
				case ScanParameterType.List:
					AddItems(Configuration);
					break;
				case ScanParameterType.CsvList:
				case ScanParameterType.JsonList:
					var confc = JsonConvert.DeserializeObject<ExternalListConfiguration>(Configuration);
					UpdateCache(confc);
					break;
				case ScanParameterType.XmlList:
					var confx = JsonConvert.DeserializeObject<XmlListConfiguration>(Configuration);
					XmlItem = confx.Item;
					XmlAttribute = confx.Attribute;
					XmlKey = confx.Key;
					XmlValue = confx.Value;
					UpdateCache(confx);
					break;
				case ScanParameterType.ExternalScript:
					var conf = JsonConvert.DeserializeObject<ExternalListConfiguration>(Configuration);
					Path = conf.Path;
					break;
				case ScanParameterType.SharepointList:
					var confs = JsonConvert.DeserializeObject<SharepointListConfiguration>(Configuration);
					UpdateSharepointCache(confs);
					break;
				case ScanParameterType.Range:
					var conf1 = JsonConvert.DeserializeObject<Dictionary<string, string>>(Configuration);
					MinimumValue = conf1["MinimumValue"];
					MaximumValue = conf1["MaximumValue"];
					break;
				default:
					break;
			}
		}

		private void UpdateSharepointCache(SharepointListConfiguration conf)
		{
			Url = conf.Url;
			Web = conf.Web;
			Login = conf.Login;
			Password = conf.Password;
			Domain = conf.Domain;
			ValueField = conf.ValueField;
			DisplayField = conf.DisplayField;
			RefreshPeriod = conf.RefreshPeriod;
			Path = conf.Path;
			Timestamp = conf.Timestamp;

			// Reloads once RefreshPeriod hours have passed since the stored Timestamp, e.g. 24
			// hours after a load at 08:00 the next load happens after 08:00 the following day;
			// before that the cached JSON is used.
			if (DateTime.Now > Timestamp.AddHours(RefreshPeriod))
			{
				var reloaded = ExternalListHelper.ReloadSharepoint(conf);

				foreach (var item in reloaded)
				{
					Select.Add(new MyListItem
					{
						Selected = item.Key == DefaultValue,
						Text = item.Value,
						Value = item.Key
					});
				}

				// A new Timestamp and Reloaded set to true mark that the items came from a fresh
				// load rather than conf.Cache.
				Timestamp = DateTime.Now;
				Reloaded = true;
			}
			else
			{
				AddItems(conf.Cache);
			}
		}

		private void UpdateCache(ExternalListConfiguration conf)
		{
			Path = conf.Path;
			Timestamp = conf.Timestamp;

			// Path must be a non-empty string, since the FileInfo constructor throws on null or
			// empty paths; a file that does not exist falls back to the cache.
			var fi = new FileInfo(Path);
			if (fi.Exists)
			{
				// Reloads when the file's last write time differs from the stored timestamp by
				// more than one second in either direction; within a second the cache is trusted.
				if (Math.Abs((fi.LastWriteTime - Timestamp).TotalSeconds) > 1)
				{
					var reloaded = ExternalListHelper.ReloadFile(Type, Path, conf);

					foreach (var item in reloaded)
					{
						Select.Add(new MyListItem
						{
							Selected = item.Key == DefaultValue,
							Text = item.Value,
							Value = item.Key
						});
					}

					Timestamp = fi.LastWriteTime;
					Reloaded = true;
				}
				else
				{
					AddItems(conf.Cache);
				}
			}
			else
			{
				AddItems(conf.Cache);
			}
		}

		/// <summary>
		/// The cache is a JSON object of key to display text; the item whose key equals
		/// DefaultValue is marked selected, and an empty cache adds nothing.
		/// </summary>
		private void AddItems(string conf)
		{
			if (!string.IsNullOrEmpty(conf))
			{
				var cache = JObject.Parse(conf);

				foreach (var item in cache)
				{
					Select.Add(new MyListItem
					{
						Selected = item.Key == DefaultValue,
						Text = item.Value.ToString(),
						Value = item.Key
					});
				}
			}
		}

		/// <summary>
		/// System is always false here, and Configuration is rebuilt by PrepareConfiguration, which
		/// can read the list file or query SharePoint.
		/// </summary>
		public ScanParameter ToScanParameter()
		{
			ScanParameter sp = new ScanParameter()
			{
				Id = Id,
				Configuration = PrepareConfiguration(),
				DefaultValue = this.DefaultValue,
				Key = this.Key,
				Required = this.Required,
				System = false,
				Title = this.Title,
				Type = this.Type
			};

			return sp;
		}

		/// <summary>
		/// For file lists the stored timestamp is taken from the file now and the cache rebuilt, so
		/// UpdateCache will not reload until the file changes; SharePoint lists store the current
		/// time, which restarts their refresh period; List returns Configuration unchanged and
		/// unknown types return null.
		/// </summary>
		public string PrepareConfiguration()
		{
			switch (Type)
			{
				case ScanParameterType.List:
					return Configuration;
				case ScanParameterType.CsvList:
				case ScanParameterType.JsonList:
					return JsonConvert.SerializeObject(new ExternalListConfiguration
					{
						Path = Path,
						Timestamp = File.GetLastWriteTime(Path),
						Cache = JsonConvert.SerializeObject(ExternalListHelper.ReloadFile(Type, Path, (ExternalListConfiguration)null))
					});
				case ScanParameterType.XmlList:
					// The XML settings are put on xconf before ReloadFile is called, so the reload
					// can use them when building the cache.
					var xconf = new XmlListConfiguration { Path = Path, Timestamp = File.GetLastWriteTime(Path), Item = XmlItem, Attribute = XmlAttribute, Key = XmlKey, Value = XmlValue };
					xconf.Cache = JsonConvert.SerializeObject(ExternalListHelper.ReloadFile(Type, Path, xconf));
					return JsonConvert.SerializeObject(xconf);
				case ScanParameterType.ExternalScript:
					return JsonConvert.SerializeObject(new ExternalListConfiguration { Path = Path });
				case ScanParameterType.SharepointList:
					var sconf = new SharepointListConfiguration { Url = Url, Web = Web, Path = Path, Timestamp = DateTime.Now, DisplayField = DisplayField, ValueField = ValueField, Login = Login, Password = Password, Domain = Domain, RefreshPeriod = RefreshPeriod };
					sconf.Cache = JsonConvert.SerializeObject(ExternalListHelper.ReloadSharepoint(sconf));
					return JsonConvert.SerializeObject(sconf);
				case ScanParameterType.Range:
					return JsonConvert.SerializeObject(new Dictionary<string, string> { { "MinimumValue", MinimumValue }, { "MaximumValue", MaximumValue } });
				default:
					return null;
			}
		}

		/// <summary>
		/// Yields a single error when Key is null or empty and nothing otherwise.
		/// </summary>
		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			if (string.IsNullOrEmpty(Key))
			{
				yield return new ValidationResult("Key is mandatory!");
			}
		}
	}


	public class MyListItem : SelectListItem
	{
		public string Info { get; set; }
	}


	public class SearchInfo
	{
		public long Id { get; set; }
		public string Name { get; set; }
	}


	public class SecondaryDestinationViewModel
	{
		public long Id { get; set; }
		public ScanFlow Flow { get; set; }
		public Destination Destination { get; set; }
		public IEnumerable<SelectListItem> Destinations { get; set; }
		public bool DeliverReport { get; set; }
		public bool DeliverAlways { get; set; }
		public bool Overall { get; set; }
		public ReportFormat Format { get; set; }
		public CustomReport Report { get; set; }
	}

	/// <summary>
	/// AllowHtml on Title lets MVC request validation accept markup in that field alone.
	/// </summary>
	public class SpoolerAcceptJobModel
    {
		public string Filename { get; set; }
		public string User { get; set; }
		[AllowHtml]
		public string Title { get; set; }
		public Pdl Pdl { get; set; }
		public string Queue { get; set; }
		public string Hostname { get; set; }
		public string SourceIp { get; set; }
		public long NodeId { get; set; }
	}


	/// <summary>
	/// A log entry stamped with milliseconds since the Unix epoch, plus the same moment formatted
	/// with the current culture's general pattern.
	/// </summary>
	public class SyncLog
	{
		private static DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		public long Timestamp { get; set; }
		public string Time { get; set; }
		public string Message { get; set; }
		private SyncLog(DateTime now, string message)
		{
			Timestamp = (long)(now - Jan1st1970).TotalMilliseconds;
			Message = message;
			Time = now.ToString("G");
		}
		public SyncLog(string message): this(DateTime.Now, message) {}
	}
	/// <summary>
	/// Progress state of a sync run: counts of inserted, updated and deleted records with a raw and
	/// a localized status.
	/// </summary>
	public class SyncResult
	{
		public DateTime Start { get; set; }
		public string Status { get; set; }
		public string LocalizedStatus { get; set; }
		public int Inserted { get; set; }
		public int Updated { get; set; }
		public int Deleted { get; set; }
		public int Progress { get; set; }
		public SyncResult(string status, string localizedStatus)
		{
			Status = status;
			LocalizedStatus = localizedStatus;
		}
		/// <summary>
		/// Copies every field, so later State calls on the original do not change this snapshot.
		/// </summary>
		public SyncResult(SyncResult original) : this(original.Status, original.LocalizedStatus)
		{
			Start = original.Start;
			Inserted = original.Inserted;
			Updated = original.Updated;
			Deleted = original.Deleted;
			Progress = original.Progress;
		}

		/// <summary>
		/// Only the progress value is stored; the four-argument overload also replaces both status
		/// strings.
		/// </summary>
		public void State(int progress, string message)
		{
			Progress = progress;
		}
		public void State(int progress, string status, string localizedStatus, string message)
        {
			State(progress, message);
			LocalizedStatus = localizedStatus;
			Status = status;
		}
	}


	public class SystemInfoViewModel
	{
		public IList<System.IO.DriveInfo> Drivers { get; set; }
		public System.OperatingSystem OSVersion { get; set; }
		public string IP { get; set; }
		public string ServerName { get; set; }

		/// <summary>
		/// Maps OSVersion's major.minor pair to a name, using the build number to tell 10.0
		/// releases apart, e.g. 10.0.17763 gives "MS Windows 10/Server 2019" and 6.1 gives "MS
		/// Windows 7/Server 2008 R2"; OSVersion must not be null.
		/// </summary>
		public string GetOsName()
		{
			switch (OSVersion.Version.Major + "." + OSVersion.Version.Minor)
			{
				case "10.0":
					switch (OSVersion.Version.Build.ToString())
					{
						case "14393":
							return "MS Windows 10/Server 2016";
						case "17763":
							return "MS Windows 10/Server 2019";
						default:
							return "MS Windows 10/Server 2016+";
					}
				case "6.3":
					return "MS Windows 8.1/Server 2012 R2";
				case "6.2":
					return "MS Windows 8/Server 2012";
				case "6.1":
					return "MS Windows 7/Server 2008 R2";
				case "6.0":
					return "MS Windows Server 2008/Vista";
				case "5.2":
					return "MS Windows Server 2003 R2/Server 2003/XP 64-Bit Edition";
				case "5.1":
					return "MS Windows XP";
				case "5.0":
					return "MS Windows 2000";
				default:
					return "Unknown";
			}
		}
	}


	public class UnauthorizedAccessListViewModel
	{
		public EventSource Source { get; set; }

		public IPagedList<UnauthorizedAccess> List { get; set; }

		public int? Page { get; set; }

		
		public UnauthorizedAccessListViewModel()
		{

		}

		public UnauthorizedAccessListViewModel(IPagedList<UnauthorizedAccess> list)
		{
			List = list;
		}

	}


	public class UpdateRulesModel
	{
		public RuleContext Context { get; set; }
		public string Content { get; set; }
		public long LastUpdate { get; set; }
	}


	public class UserEditModel
	{
		public User User { get; set; }
		public IEnumerable<Department> Departments { get; set; }
		public IList<Credential> Credentials { get; set; }
		public IEnumerable<Group> Groups { get; set; }
		public long[] SelectedGroups { get; set; }

		public UserEditModel()
		{

		}
		public UserEditModel(User user, IEnumerable<Department> departments)
		{
			User = user;
			Departments = departments;
		}

		public UserEditModel(User user, IEnumerable<Department> departments, IEnumerable<Group> groups)
		{
			User = user;
			Departments = departments;
			Groups = groups;
		}
	}


	public class UserListViewModel
	{
		public int? Page { get; set; }
		public int? PageSize { get; set; }

		public string Name { get; set; }
		public string Surname { get; set; }
		public string Login { get; set; }
		public string Email { get; set; }
		public string Card { get; set; }
		public long? Department { get; set; }

		public List<SelectListItem> Departments { get; set; }

		public List<SelectListItem> Groups { get; set; }
		/// <summary>
		/// Sorting defaults to the "Def" field in ascending order when the request supplies none.
		/// </summary>
		public string SortField { get; set; } = "Def";
		public string SortType { get; set; } = "asc";

		public IPagedList<User> Users { get; set; }
		public int Display { get; set; }

		public void AddDepartments(List<Department> departments)
		{
			// With no department filter the selected id is 0, so no department is marked unless
			// one has Id 0; the leading "---" item has no value.
			var selected = Department ?? default(long);
			Departments = new List<SelectListItem> { new SelectListItem { Text = "---" } };
			Departments.AddRange(departments.Select(d => new SelectListItem { Value = d.Id.ToString(), Text = d.Title, Selected = d.Id == selected }));
		}

		/// <summary>
		/// Groups get no placeholder and no item is marked selected.
		/// </summary>
		public void AddGroups(List<Group> groups)
		{
			Groups = new List<SelectListItem> ();
			Groups.AddRange(groups.Select(g => new SelectListItem { Value = g.Id.ToString(), Text = g.Name }));
		}

		public UserListViewModel()
		{
			
		}
	}


	public class UserPaginationViewModel : PaginationViewModel
	{
		UserListViewModel Model { get; set; }
		public UserPaginationViewModel(UserListViewModel model)
		{
			Model = model;
			List = model.Users;
			// A page size of 20 is used when the list model carries none.
			PageSize = model.PageSize ?? 20;
		}

		/// <summary>
		/// Copies the current name, login, email, card, department, display and sort settings along
		/// with the requested page and size into route values, so paging links keep the active
		/// filters.
		/// </summary>
		public override object RoutePars(int newpage, int newsize)
		{
			return new
			{
				Model.Name,
				Model.Surname,
				Department = Model.Department,
				Model.Login,
				Model.Email,
				Model.Card,
				Model.Display,
				page = newpage,
				pagesize = newsize,
				Model.SortField,
				Model.SortType
			};
		}
	}

	#region for manual import from CSV

	public class CsvImportViewModel
	{
		public string Path { get; set; }
		public HttpPostedFileBase Upload { get; set; }
	}

	#endregion
}
