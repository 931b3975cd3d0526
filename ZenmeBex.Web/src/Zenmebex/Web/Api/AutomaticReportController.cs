/*
 * Builds monthly accounting reports as Excel workbooks and mails them. Either endpoint passes each
 * chosen AutomaticReport to GenerateReport. GenerateReport sets the filter to a one-month window,
 * has PrepareExcel fill a language-specific template with that window's statistics, mails the
 * temporary file, deletes it and stores LastGenerate. The scheduled Get() reads LastGenerate to
 * decide which reports are still due this month. CsvMapping chooses the CSV columns for accounting
 * rows by grouping mode and is used by WriteCsv.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using Aspose.Cells;
using CsvHelper;
using CsvHelper.Configuration;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Converter;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Api {
	public class AutomaticReportController : ApiController {
		public IAutomaticReportRepository AutoReportRepo { get; set; }
		private IAccountingRepository AccountingRepo { get; set; }
		private Config Config { get; set; }
		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		public AutomaticReportController(IAutomaticReportRepository arRepo, IAccountingRepository accRepo, Config config) {
			AutoReportRepo = arRepo;
			AccountingRepo = accRepo;
			Config = config;
		}

		[Authorize]
		public void Get(long id) {
			AutomaticReport report = AutoReportRepo.Get(id);
			if (report != null) {
				GenerateReport(report);
			}
		}

		/// <summary>
		/// Picks reports with no LastGenerate on any day, because &amp;&amp; binds tighter than ||.
		/// It also picks reports last run in an earlier year or month, or earlier in this month
		/// than the start day, once the start day (capped at 28) has been reached. ToList fixes the
		/// list before GenerateReport updates each report.
		/// </summary>
		[Helpers.HttpsAuthorize]
		public void Get() {
			DateTime now = DateTime.Now;
			foreach (AutomaticReport report in AutoReportRepo.All().Where(e => e.LastGenerate == null || 
											(e.LastGenerate.Value.Year < now.Year ||
											e.LastGenerate.Value.Month < now.Month ||
											(e.LastGenerate.Value.Month == now.Month && e.LastGenerate.Value.Day < (e.Start > 28 ? 28 : e.Start))) &&
											(e.Start > 28 ? 28 : e.Start) <= now.Day).ToList()) {
				GenerateReport(report);
			}
		}

		private void GenerateReport(AutomaticReport report) {
			DateTime now = DateTime.Now;
			// Example: Start 31 on 15 March gives day 28 and To 28 March. That is later than now,
			// so To moves to 28 February and From becomes 28 January. Start 0 or less uses day 1.
			int day = report.Start > 0 ? Math.Min(report.Start, 28) : 1; // Max is 28 := min day in any month
			report.Filter.To = new DateTime(now.Year, now.Month, day);
			if (report.Filter.To > now) {
				report.Filter.To = report.Filter.To.AddMonths(-1);
			}
			report.Filter.From = report.Filter.To.AddMonths(-1);
			string excelFile = FileUtils.CreateRandomFile(System.IO.Path.GetTempPath(), "xlsm");
			PrepareExcel(report, excelFile);
			try {
				NotifyHelper nHelp = new NotifyHelper(Config.Mail);
				nHelp.Notify(report.Destination, report.Subject ?? "ZenmeBex report", report.Body ?? "See attached file(s).", excelFile, false);
			} finally {
				File.Delete(excelFile);
			}
			report.LastGenerate = DateTime.Now;
			AutoReportRepo.Update(report);
		}

		private void PrepareExcel(AutomaticReport report, string filename) {
			DocumentConverterFactory.Create("null");
			List<AccObj> a = AccountingRepo.Statistics(report.Filter).OrderBy(e => e.Date).ToList();
			_log.Info("Preparing report {0} ({1:d}-{2:d}), found {3} records", report.Name, report.Filter.From, report.Filter.To, a.Count);
			Workbook wb = new Workbook(GetExcelFile(report.Language));
			string[] fields = { "Name", "Login", "ExternalId", "Department", "Project", "DeviceName", "SerialNumber", "Location", "XOperation", "OperationCount", "XFormat", "Scan", "Sheets", "Bw", "Reduced", "Standard", "Price", "DayOfWeek", "Date" };
			// Rows start at row index 1, column 0, below the template's header row. The 19 fields
			// fill columns A to S, which matches the ODstat range.
			wb.Worksheets["Data"].Cells.ImportCustomObjects(a, fields, false, 1, 0, a.Count, false, "d.m.yyyy", false);
			foreach (var sheet in wb.Worksheets) {
				if (sheet.PivotTables.Count > 0) {
					sheet.PivotTables[0].RefreshDataOnOpeningFile = true;
				}
			}
			// Sizes the named range to the header plus the data rows, so 10 records give A1:S11
			// for the pivot tables that refresh on opening.
			wb.Worksheets.Names["Data!ODstat"].RefersTo = string.Format("=Data!$A$1:$S${0}", a.Count + 1);
			Worksheet ws = wb.Worksheets["Data"];
			ws.Cells["U8"].Value = report.Filter.From.ToShortDateString();
			// Subtracting one minute makes a midnight To show the last day included. U11 holds the
			// day count, e.g. 31 for 28 January to 28 February.
			ws.Cells["U10"].Value = report.Filter.To.AddMinutes(-1).ToShortDateString();
			ws.Cells["U11"].Value = (report.Filter.To - report.Filter.From).Days;
			wb.Save(filename);
		}

		/// <summary>
		/// Upper-cases the language code, so "de" maps to AutomaticReportDE.xlsm. A null code or a
		/// missing file falls back to the EN template.
		/// </summary>
		private string GetExcelFile(string language) {
			string directory = System.Web.Hosting.HostingEnvironment.MapPath("~/Content/report");
			string fullname = Path.Combine(directory, string.Format("AutomaticReport{0}.xlsm", (language ?? "en").ToUpper()));
			if (!File.Exists(fullname)) {
				fullname = Path.Combine(directory, string.Format("AutomaticReport{0}.xlsm", "EN"));
			}
			return fullname;
		}

		private void WriteCsv(ReportIndexViewModel model, string filename) {
			IList<AccObj> accounting = model.Accounting;
			using (StreamWriter sw = File.CreateText(filename)) {
				using (var writer = new CsvWriter(sw)) {
					writer.Configuration.RegisterClassMap(new CsvMapping(model.GroupBy));
					writer.WriteRecords(accounting);
				}
			}
		}
	}

	/// <summary>
	/// Columns are numbered through the shared Index counter in call order: the grouping columns
	/// that apply come first, then the six counters. Example: Users gives Login 0, Name 1,
	/// Department 2, and Scan 3 to Price 8. Days gives Date 0, and Scan 1 to Price 6.
	/// </summary>
	public sealed class CsvMapping : ClassMap<AccObj> {
		private Contracts.Enums.GroupReportBy GroupBy { get; set; }
		private int Index { get; set; }

		public CsvMapping(Contracts.Enums.GroupReportBy groupBy) {
			this.GroupBy = groupBy;
			CreateMap();
		}

		private void CreateMap() {
			Map(m => m.XDate).Ignore();
			Map(m => m.DayOfWeek).Ignore();
			Map(m => m.Operation).Ignore();
			Map(m => m.OperationCount).Ignore();
			Map(m => m.UserId).Ignore();
			Map(m => m.DeviceId).Ignore();

			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Days, m => m.Date);
			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Users, m => m.Login);
			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Users, m => m.Name);
			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Departments || GroupBy == Contracts.Enums.GroupReportBy.Users, m => m.Department);
			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Devices, m => m.DeviceName);
			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Locations || GroupBy == Contracts.Enums.GroupReportBy.Devices, m => m.Location);
			AddMap(GroupBy == Contracts.Enums.GroupReportBy.Projects, m => m.Project);

			Map(m => m.Ip).Ignore();
			Map(m => m.Format).Ignore();
			Map(m => m.Scan).Index(Index++);
			Map(m => m.Bw).Index(Index++);
			Map(m => m.Reduced).Index(Index++);
			Map(m => m.Standard).Index(Index++);
			Map(m => m.Sheets).Index(Index++);
			Map(m => m.Price).Index(Index++);
		}

		private void AddMap<TMember>(bool condition, System.Linq.Expressions.Expression<Func<AccObj, TMember>> mapping) {
			if (condition) {
				Map(mapping).Index(Index++);
			} else {
				Map(mapping).Ignore();
			}
		}
	}
}
