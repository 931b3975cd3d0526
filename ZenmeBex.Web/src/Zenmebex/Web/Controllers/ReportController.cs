/*
 * Produces accounting statistics for a period in four forms: an on-page report, CSV, XML and HTML
 * downloads. It also serves a prebuilt Excel workbook. The CSV, XML and HTML actions call
 * GetAccounting to parse the dates, narrow the filter and query the repository. The CSV and XML
 * writers then wrap each record in CsvAccounting, so both formats use the same read-only
 * projection. Index builds its filter model from the raw query string through FilterProvider, then
 * queries and groups the results.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using CsvHelper;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    [Authorize]
    public class ReportController : BaseController
    {
        /// <summary>
        /// The placeholder takes a two-letter language code, so "de" gives "ZenmeBex Excel Reports
        /// de.xlsm".
        /// </summary>
        private const string ReportName = "ZenmeBex Excel Reports {0}.xlsm";
        IAccountingRepository AccountingRepo { get; set; }

        public ReportController(IAccountingRepository accountingRepository)
        {
            AccountingRepo = accountingRepository;
        }

        /// <summary>
        /// The standard report: totals of the period and the filter in the query string.
        /// </summary>
        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult Index()
        {
            // The raw query text is passed on so that FilterProvider can parse it again for model
            // binding in ToModel.
            return View(ToModel(Request.QueryString.ToString()));
        }

        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult Export()
        {
            return View();
        }
        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult ToCsv(string from, string to)
        {
            var data = GetAccounting(from, to);
            var sw = GenerateCsv(data);
            // Encoding.UTF8.GetBytes emits no byte-order mark, so the file holds only the CSV
            // text.
            return new FileContentResult(Encoding.UTF8.GetBytes(sw.ToString()), "text/csv") { FileDownloadName = "report.csv" };
        }
        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult ToXml(string from, string to)
        {
            var data = GetAccounting(from, to);
            var sw = GenerateXml(data);
            return new FileContentResult(Encoding.UTF8.GetBytes(sw.ToString()), "text/xml") { FileDownloadName = "report.xml" };
        }

        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult ToHtml(string from, string to)
        {
            var data = GetAccounting(from, to);
            return View(data);
        }

        /// <summary>
        /// A missing or unparseable bound never fails the request. From falls back to seven days
        /// before now, keeping the current time of day, and to falls back to now.
        /// </summary>
        private IList<AccObj> GetAccounting(string inFrom, string inTo)
        {
            DateTime from;
            if (!DateTime.TryParse(inFrom, out from))
            {
                from = DateTime.Now.AddDays(-7);
            }
            DateTime to;
            if (!DateTime.TryParse(inTo, out to))
            {
                to = DateTime.Now;
            }
            // Moves to the last second of its day so records from the whole end day are included,
            // e.g. noon on a day becomes 23:59:59 on that same day.
            to = new DateTime(to.Year, to.Month, to.Day, 23, 59, 59);

            var filter = new AccFilter
            {
                From = from,
                To = to
            };

            // Department managers only see their own department; the cast expects the principal to
            // be a ZenmeBexPrincipal.
            if (UserPrincipalHelper.IsInRole(User, WebInterface.DepartmentManager))
            {
                filter.DepartmentId = ((ZenmeBexPrincipal)User).User.Department.Id;
            }
            // The query time is logged at trace level apart from the later projection and
            // serialization timings.
            var sw = new Stopwatch();
            sw.Start();
            var accounting = AccountingRepo.Statistics(filter);
            sw.Stop();
            Log.Trace("Report query: {0}ms", sw.ElapsedMilliseconds);

            return accounting;
        }

        /// <summary>
        /// Projects all records to a list before serializing, so the select and serialize times are
        /// logged separately. The root element is named "cas" and each item "ca".
        /// </summary>
        private static StringWriter GenerateXml(IEnumerable<AccObj> accounting)
        {
            var sw = new Stopwatch();
            sw.Start();
            var accountings = accounting.Select(e => new CsvAccounting(e)).ToList();
            sw.Stop();
            Log.Trace("Report select: {0}ms", sw.ElapsedMilliseconds);

            var serializer = new XmlSerializer(typeof(List<CsvAccounting>), new XmlRootAttribute("cas"));

            // A plain StringWriter reports UTF-16, which would then appear in the XML declaration;
            // this one reports UTF-8 to match the bytes that ToXml returns.
            var stringWriter = new Utf8StringWriter();
            sw.Restart();
            serializer.Serialize(stringWriter, accountings);
            sw.Stop();
            Log.Trace("Report to XML: {0}ms", sw.ElapsedMilliseconds);

            return stringWriter;
        }

        /// <summary>
        /// CsvHelper takes its columns from CsvAccounting's public properties, and the writer is
        /// disposed before returning so all buffered output reaches the StringWriter.
        /// </summary>
        public StringWriter GenerateCsv(IList<AccObj> accounting)
        {
            var sw = new Stopwatch();
            sw.Start();
            var accountings = accounting.Select(e => new CsvAccounting(e)).ToList();
            sw.Stop();
            Log.Trace("Report select: {0}ms", sw.ElapsedMilliseconds);

            var stringWriter = new StringWriter();
            sw.Restart();
            using (var csv = new CsvWriter(stringWriter))
            {
                csv.WriteRecords(accountings);
            }
            sw.Stop();
            Log.Trace("Report to CSV: {0}ms", sw.ElapsedMilliseconds);

            return stringWriter;
        }

        /// <summary>
        /// Binds the model from the query through FilterProvider; TryUpdateModel's result is
        /// ignored, so any field that fails to bind keeps its default.
        /// </summary>
        private ReportIndexViewModel ToModel(string query)
        {
            var model = new ReportIndexViewModel();
            var filterProvider = new FilterProvider(query);
            TryUpdateModel(model, filterProvider);
            // Truncates From to midnight so the first day is counted in full.
            model.From = new DateTime(model.From.Year, model.From.Month, model.From.Day);
            var filter = model.ToFilter();
            if (UserPrincipalHelper.IsInRole(User, WebInterface.DepartmentManager))
            {
                filter.DepartmentId = ((ZenmeBexPrincipal)User).User.Department.Id;
            }
            model.Accounting = AccountingRepo.Statistics(filter);
            // Grouping runs only after Accounting is set, because it works on those records.
            model.Group();
            return model;
        }

        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult Excel()
        {
            // Falls back to "en" when neither the session nor the service gives a language.
            var currentCulture = LocalizingSession.GetLanguageFromSessionOrService(HttpContext) ?? "en";
            var reportPath = Server.MapPath("~/Content/report");
            var reportFile = Path.Combine(reportPath, string.Format(ReportName, currentCulture.Substring(0, 2)));
            // When no workbook exists for the language, the English one is served instead; the
            // download name stays the same either way.
            if (!System.IO.File.Exists(reportFile)) {
            	reportFile = Path.Combine(reportPath, string.Format(ReportName, "en"));
          	}
            return File(reportFile, "application/vnd.ms-excel.sheet.macroEnabled.12", "ZenmeBex Reports.xlsm");
        }
    }
    /// <summary>
    /// Overrides the reported encoding only, so serializers writing to it declare UTF-8.
    /// </summary>
    class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }

    /// <summary>
    /// Read-only view over one AccObj used by both the CSV and XML exports. Each property has an
    /// empty setter, because XmlSerializer writes only properties that have both a get and a set
    /// accessor.
    /// </summary>
    [XmlType("ca")]
    public class CsvAccounting
    {
        [XmlIgnore]
        private readonly AccObj _accounting;

        [XmlAttribute("u")]
        public string User
        {
            // Setters discard their value, so XML read back into this type does not restore any
            // data.
            set { }
            get { return _accounting.Name; }
        }
        [XmlAttribute("log")]
        public string Login
        {
            set { }
            get { return _accounting.Login; }
        }
        [XmlAttribute("ext")]
        public string ExternalId
        {
            set { }
            get { return _accounting.ExternalId; }
        }
        [XmlAttribute("dpt")]
        public string Department
        {
            set { }
            get { return _accounting.Department; }
        }
        [XmlAttribute("prj")]
        public string Project
        {
            set { }
            get { return _accounting.Project; }
        }
        [XmlAttribute("dev")]
        public string Device
        {
            set { }
            get { return _accounting.DeviceName; }
        }

        [XmlAttribute("sn")]
        public string SerialNumber
        {
            set { }
            get { return _accounting.SerialNumber; }
        }
        [XmlAttribute("l")]
        public string Location
        {
            set { }
            get { return _accounting.Location; }
        }

        /// <summary>
        /// Enum values such as this one and Format are written as their member names.
        /// </summary>
        [XmlAttribute("typ")]
        public JobType Type
        {
            set { }
            get { return _accounting.Operation; }
        }
        [XmlAttribute("cnt")]
        public int Count
        {
            set { }
            get { return _accounting.OperationCount; }
        }

        [XmlAttribute("f")]
        public PaperFormat Format
        {
            set { }
            get { return _accounting.Format; }
        }
        [XmlAttribute("scan")]
        public int Scan
        {
            set { }
            get { return _accounting.Scan; }
        }
        [XmlAttribute("s")]
        public int Sheets
        {
            set { }
            get { return _accounting.Sheets; }
        }
        [XmlAttribute("bw")]
        public int Bw
        {
            set { }
            get { return _accounting.Bw; }
        }
        [XmlAttribute("red")]
        public int Reduced
        {
            set { }
            get { return _accounting.Reduced; }
        }
        [XmlAttribute("std")]
        public int Standard
        {
            set { }
            get { return _accounting.Standard; }
        }
        [XmlAttribute("p")]
        public decimal Price
        {
            set { }
            get { return _accounting.Price; }
        }
        [XmlAttribute("dow")]
        public string DayOfWeek
        {
            set { }
            get { return _accounting.DayOfWeek; }
        }
        [XmlAttribute("d")]
        public string Date
        {
            set { }
            // ToShortDateString uses the current thread culture, so the same date can be written
            // differently for different users.
            get { return _accounting.Date.ToShortDateString(); }
        }
        private CsvAccounting(){ }
        public CsvAccounting(AccObj accounting) : this()
        {
            _accounting = accounting;
        }
    }

    /// <summary>
    /// Model-binding value source backed by a parsed query string, used by ToModel in place of the
    /// request's own providers.
    /// </summary>
    public class FilterProvider : IValueProvider
    {
        private NameValueCollection Query { get; set; }

        public FilterProvider(string query)
        {
            Query = HttpUtility.ParseQueryString(query);
        }

        public bool ContainsPrefix(string prefix)
        {
            // Also matching "prefix.Id" lets the binder recognise complex properties that are
            // given in the query only by their Id key.
            return Query[prefix] != null || Query[$"{prefix}.Id"] != null;
        }

        public ValueProviderResult GetValue(string key)
        {
            var value = Query[key];
            // Returning null for an absent key tells the binder that no value exists, so that
            // property is left unchanged.
            if (value == null) return null;
            // Values are converted using the current culture, so dates and decimals are parsed in
            // the user's format.
            return new ValueProviderResult(value, value, CultureInfo.CurrentCulture);
        }
    }
}
