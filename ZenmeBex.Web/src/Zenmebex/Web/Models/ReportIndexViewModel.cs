/*
 * Builds the printing report page. The date range and search criteria select accounting rows, and
 * assigning those rows to Accounting immediately recomputes the summary totals, averages and
 * percentages. Group then splits the same rows into per-device, user, department, location,
 * project and day breakdowns, each ordered for display. ToFilter turns the criteria into an
 * AccFilter for the query, and ToQueryString writes them out for links. Set From and To before
 * Accounting, because the day count is derived from them only at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Models
{
    public class ReportIndexViewModel
    {
        private DateTime _from;
        private DateTime _to;
        private IList<AccObj> _accounting;

        public DateTime From
        {
            get { return _from; }
            // Drops the time of day so the range starts at midnight; e.g. 14:30 on the 3rd becomes
            // 00:00 on the 3rd.
            set { _from = new DateTime(value.Year, value.Month, value.Day); }
        }

        public DateTime To
        {
            get { return _to; }
            // Moves to the last second of the chosen day so rows from that whole day fall inside
            // the range; e.g. 09:00 on the 9th becomes 23:59:59 on the 9th.
            set { _to = new DateTime(value.Year, value.Month, value.Day, 23, 59, 59); }
        }

        public SearchInfo Device { get; set; }
        public string Location { get; set; }
        public SearchInfo Department { get; set; }
        public SearchInfo User { get; set; }
        public SearchInfo Project { get; set; }

        public IList<AccObj> Accounting 
        {
            get { return _accounting; }
            // Every assignment reruns Recompute. On a null or empty list nothing is recalculated,
            // and the earlier figures stay as they were.
            set { _accounting = value; Recompute(); }
        }

        public IList<AccObj> usersData { get; set; }
        public IList<AccObj> devicesData { get; set; }
        public IList<AccObj> departmentsData { get; set; }
        public IList<AccObj> locationsData { get; set; }
        public IList<AccObj> projectData { get; set; }
        public IList<AccObj> daysData { get; set; }

        public bool AdminView { get; set; }
        public bool ChangeDepartment { get; set; }

        public GroupReportBy GroupBy { get; set; }

        public int Prints { get; set; }
        public int Copies { get; set; }
        public int Scans { get; set; }
        public int Days { get; set; }
        public int Users { get; set; }
        public int Devices { get; set; }
        public int Projects { get; set; }
        public int Papers { get; set; }
        public int ColorReduced { get; set; }
        public decimal ColorReducedCost { get; set; }
        public int ColorStandard { get; set; }
        public decimal ColorStandardCost { get; set; }
        public int BlackWhite { get; set; }
        public decimal BlackWhiteCost { get; set; }
        public decimal Cost { get; set; }

        public decimal PaperPerJob { get; set; }
        public decimal PaperPerPrint { get; set; }
        public decimal CostPerPrint { get; set; }

        public int ColorUsage { get; set; }
        public int DuplexUsage { get; set; }

        public int TotalOperations { get { return Prints + Copies + Scans; } }

        /// <summary>
        /// Name of the column used as the axis for the current GroupBy. Devices and any unlisted
        /// value fall through to DeviceName.
        /// </summary>
        public string X
        {
            get
            {
                switch (GroupBy)
                {
                    case GroupReportBy.Departments: return "Department";
                    case GroupReportBy.Locations: return "Location";
                    case GroupReportBy.Users: return "Login";
                    case GroupReportBy.Days: return "XDate";
                    case GroupReportBy.Projects: return "Project";
                    default: return "DeviceName";
                }
            }
        }

        private void Recompute()
        {
            if(Accounting != null && Accounting.Count > 0)
            {
                // Only print and copy rows feed the paper, cost and colour figures. Scan rows
                // count only toward Scans, Users, Devices and Projects.
                var aux = Accounting.Where(e => e.Operation == JobType.Print || e.Operation == JobType.Copy).ToList();

                Prints = aux.Where(e => e.Operation == JobType.Print).Sum(e => e.OperationCount);
                Copies = aux.Where(e => e.Operation == JobType.Copy).Sum(e => e.OperationCount);
                Scans = Accounting.Where(e => e.Operation == JobType.Scan).Sum(e => e.OperationCount);

                Users = Accounting.GroupBy(e => e.UserId).Count();
                Devices = Accounting.GroupBy(e => e.DeviceName).Count();
                Projects = Accounting.GroupBy(e => e.Project).Count();

                // Whole days between From and To, at least 1. With From at the 1st 00:00 and To at
                // the 7th 23:59:59, the span is 6 days 23:59:59, so Days is 6.
                Days = Math.Max((To - From).Days, 1);

                if (Prints + Copies > 0)
                {
                    // Average sheets per print or copy job; e.g. 30 sheets over 20 prints and 10
                    // copies gives 1.0. PaperPerPrint and CostPerPrint below use print rows only
                    // and keep their earlier values when there are no prints.
                    PaperPerJob = aux.Sum(e => e.Sheets) / (decimal)(Prints + Copies);

                    if (Prints > 0)
                    {
                        PaperPerPrint = Accounting.Where(e => e.Operation == JobType.Print).Sum(e => e.Sheets) / (decimal)Prints;
                        CostPerPrint = Accounting.Where(e => e.Operation == JobType.Print).Sum(e => e.Price) / (decimal)Prints;
                    }

                    Papers = aux.Sum(e => e.Sheets);
                    Cost = aux.Sum(e => e.Price);
                    // Each row's price goes to one bucket at most: standard colour if it has any
                    // standard pages, otherwise reduced colour, otherwise black and white. Rows
                    // with all three at zero count only toward Cost.
                    ColorStandardCost = aux.Where(e => e.Standard != 0).Sum(e => e.Price);
                    ColorReducedCost = aux.Where(e => e.Reduced != 0 && e.Standard == 0).Sum(e => e.Price);
                    BlackWhiteCost = aux.Where(e => e.Bw != 0 && e.Standard == 0 && e.Reduced == 0).Sum(e => e.Price);
                }

                ColorReduced = aux.Sum(e => e.Reduced);
                ColorStandard = aux.Sum(e => e.Standard);
                var color = ColorStandard + ColorReduced;
                var bw = aux.Sum(e => e.Bw);
                BlackWhite = bw;
                if (color + bw > 0)
                {
                    // Integer percentages, truncated: 30 colour and 70 black-and-white pages give
                    // ColorUsage 30.
                    ColorUsage = 100 * color / (color + bw);

                    var sheets = aux.Sum(e => e.Sheets);
                    // Compares sheets with pages: 100 pages on 60 sheets gives 100 - 60 = 40
                    // percent duplex. This block is skipped when there are no pages, so both
                    // percentages keep their earlier values.
                    DuplexUsage = 100 - 100 * sheets / (bw + color);
                }
            }

        }

        /// <summary>
        /// Builds the six breakdown lists from the current Accounting rows. It must be called after
        /// Accounting is set, since grouping a null list throws ArgumentNullException. Each group
        /// is passed to the AccObj constructor, and the group's key plus descriptive fields from
        /// its first row are set on the result.
        /// </summary>
        public void Group()
        {
            IEnumerable<AccObj> aux = null;

            // device
            aux = _accounting.GroupBy(e => new { e.DeviceId, e.Format })
                       .Select(line => new AccObj(line) 
                                 {
                                    DeviceId = line.Key.DeviceId,
                                    Format = line.Key.Format,
                                    DeviceName = line.First().DeviceName,
                                    Location = line.First().Location,
                                    SerialNumber = line.First().SerialNumber
                                 }
                              );
            if (aux != null)
            {
                // Grouping uses the device and Format together, so one device used with two
                // formats yields two rows. Rows are ordered by Price, most expensive first.
                devicesData = aux.OrderByDescending(e => e.Price).ToList();
            }            

            //user
            aux = null;
            // Login, Name, Department and ExternalId come from the first row of each group, so if
            // they differ within one UserId, only the first values are shown.
            aux = _accounting.GroupBy(e => new { e.UserId, e.Format })
                       .Select(line => new AccObj(line) 
                                 {
                                    UserId = line.Key.UserId,
                                    Format = line.Key.Format,
                                    Login = line.First().Login,
                                    Name = line.First().Name,
                                    Department = line.First().Department,
                                    ExternalId = line.First().ExternalId
                                }
                              );
            if (aux != null)
            {
                usersData = aux.OrderByDescending(e => e.Price).ToList();
            }

            //department
            aux = null;
            aux = _accounting.GroupBy(e => new { e.Department, e.Format })
                       .Select(line => new AccObj(line) 
                                 {
                                     Department = line.Key.Department,
                                     Format = line.Key.Format,
                                     DepartmentId = line.First().DepartmentId
                                 }
                              );
            if (aux != null)
            {
                departmentsData = aux.OrderByDescending(e => e.Price).ToList();
            }

            //location
            aux = null;
            aux = _accounting.GroupBy(e => new { e.Location, e.Format })
                       .Select(line => new AccObj(line)
                                 {
                                    Location = line.Key.Location,
                                    Format = line.Key.Format
                                 }
                              );
            if (aux != null)
            {
                locationsData = aux.OrderByDescending(e => e.Price).ToList();
            }

            //project
            aux = null;
            aux = _accounting.GroupBy(e => new { e.Project, e.Format })
                       .Select(line => new AccObj(line) 
                                 {
                                    Project = line.Key.Project,
                                    Format = line.Key.Format
                                 }
                              );
            if (aux != null)
            {                
                projectData = aux.OrderByDescending(e => e.Price).ToList();
            }

            //day
            aux = null;
            // Days are grouped by Date alone, without Format, and sorted oldest first rather than
            // by price.
            aux = _accounting.GroupBy(e => e.Date)
                       .Select(line => new AccObj(line) { Date = line.Key }
                              );
            if (aux != null)
            {
                daysData = aux.OrderBy(e => e.Date).ToList();
            }
        }

        /// <summary>
        /// Defaults to the last seven days through the end of today, grouped by device. Days starts
        /// at 1 until a non-empty Accounting list recomputes it.
        /// </summary>
        public ReportIndexViewModel()
        {
            Days = 1;
            AdminView = true;
            ChangeDepartment = true;
            From = DateTime.Now.AddDays(-7);
            To = DateTime.Now;
            Department = new SearchInfo();
            GroupBy = GroupReportBy.Devices;
        }

        public AccFilter ToFilter()
        {
            var filter = new AccFilter
            {
                From = From,
                To = To,
                Location = Location
            };

            // From, To and Location are always copied. Each id is added only when IsFilled accepts
            // its search entry.
            if (IsFilled(User))
            {
                filter.UserId = User.Id;
            }
            if (IsFilled(Department))
            {
                filter.DepartmentId = Department.Id;
            }
            if (IsFilled(Device))
            {
                filter.DeviceId = Device.Id;
            }
            if (IsFilled(Project))
            {
                filter.ProjectId = Project.Id;
            }

            return filter;
        }

        private static bool IsFilled(SearchInfo search)
        {
            // An entry counts as chosen only with a positive Id and a non-empty Name; e.g. Id 5
            // with an empty Name is ignored.
            return search != null && search.Id > 0 && !string.IsNullOrEmpty(search.Name);
        }

        public string ToQueryString()
        {
            var sb = new StringBuilder();

            // Values are appended as they are, without URL encoding. The dates use DateTime's
            // default text form for the current culture.
            sb.Append("GroupBy=").Append(GroupBy).Append("&From=").Append(From).Append("&To=").Append(To);

            if (!string.IsNullOrEmpty(Location))
            {
                sb.Append("&Location=").Append(Location);
            }

            // Unlike ToFilter, these parts need only a positive Id, and the Name is written even
            // when empty.
            if (User != null && User.Id > 0)
            {
                sb.Append("&User.Id=").Append(User.Id).Append("&User.Name=").Append(User.Name);
            }
            if (Device != null && Device.Id > 0)
            {
                sb.Append("&Device.Id=").Append(Device.Id).Append("&Device.Name=").Append(Device.Name);
            }
            if (Department != null && Department.Id > 0)
            {
                sb.Append("&Department.Id=").Append(Department.Id).Append("&Department.Name=").Append(Department.Name);
            }
            if (Project != null && Project.Id > 0)
            {
                sb.Append("&Project.Id=").Append(Project.Id).Append("&Project.Name=").Append(Project.Name);
            }

            return sb.ToString();
        }
    }
}
