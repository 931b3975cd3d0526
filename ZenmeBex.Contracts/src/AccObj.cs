/*
 * Holds one accounting row: when it happened, which project, user, department and device, what
 * operation and paper format, the page counters and a price. The counters live in private fields
 * and are read through getters that depend on Operation. Scan rows report their pages only through
 * Scan, and every print counter reads as zero for them. The list constructor builds a totals row
 * by summing those getters over its input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts
{
    public class AccObj
    {
        private int _bw;
        private int _reduced;
        private int _standard;
        private int _sheets;
        private int _scan;

        public DateTime Date { get; set; }
        public string XDate => Date.ToShortDateString();
        public string DayOfWeek => Date.ToString("dddd");

        public string Project { get; set; }

        public JobType Operation { get; set; }
        public string XOperation => Operation.ToString();

        //operation is sum, it's only row count
        public int OperationCount { get; set; }

        public long UserId { get; set; }
        public string Login { get; set; }
        public String Name { get; set; }
        public string Department { get; set; }

        // Read by the web application's reports (016); filled only by a query that returns them.
        public string ExternalId { get; set; }
        public long DepartmentId { get; set; }

        public long DeviceId { get; set; }
        public String DeviceName { get; set; }
        public string Location { get; set; }
        public String Ip { get; set; }
        public string SerialNumber { get; set; }

        public PaperFormat Format { get; set; }
        public string XFormat => Format.ToString();

        public int Scan 
        {
            // An explicitly set Scan value wins. Otherwise a scan row derives it from the raw
            // fields, so a scan row loaded with Bw 3 and Standard 2 reads Scan 5 while Bw and
            // Standard read 0.
            get { return _scan > 0 ? _scan : Operation == JobType.Scan ? _bw + _reduced + _standard : 0; }
            set { _scan = value; }
        }

        public int Bw
        {
            get { return Operation == JobType.Scan ? 0 : _bw; }
            set { _bw = value; }
        }

        public int Reduced
        {
            get { return Operation == JobType.Scan ? 0 : _reduced; }
            set { _reduced = value; }
        }

        public int Standard
        {
            get { return Operation == JobType.Scan ? 0 : _standard; }
            set { _standard = value; }
        }

        public int Sheets
        {
            get { return Operation == JobType.Scan ? 0 : _sheets; }
            set { _sheets = value; }
        }

        public decimal Price { get; set; }

        /// <summary>
        /// Only the counters and Price are summed, and they are read through the getters, so scan
        /// pages land in Scan rather than Bw. Date, Operation and the descriptive fields stay at
        /// their defaults. The input is listed once so it is enumerated a single time.
        /// </summary>
        public AccObj(IEnumerable<AccObj> line2)
        {
            var line = line2.ToList();

            Bw = line.Sum(e => e.Bw);
            Reduced = line.Sum(e => e.Reduced);
            Standard = line.Sum(e => e.Standard);
            Sheets = line.Sum(e => e.Sheets);
            Price = line.Sum(e => e.Price);
            Scan = line.Sum(e => e.Scan);
        }

        public AccObj() { }
    }
}
