/*
 * Carries a print request as flags and a job list. It turns the flags into IPP print options and
 * the list into numeric job ids.
 */
namespace ZenmeBex.Web.Areas.Mfp.Controllers {
    public class PrintRequest {
        public bool Duplex { get; set; }

        public bool Bw { get; set; }

        public string Jobs { get; set; }

        internal Ipp.PrintOptions ToPrintOptions() {
            var options = new Ipp.PrintOptions();
            // Unset flags keep the PrintOptions defaults.
            if (Duplex)
                options.Sides = Ipp.SidesOption.TwoSidedLongEdge;
            if (Bw)
                options.Color = Ipp.ColorOption.Monochrome;

            return options;
        }

        internal long[] LongJobs() {
            var jobs = Jobs.Split(',');
            var ljobs = new long[jobs.Length];
            for (var i = 0; i < jobs.Length; i++) {
                var job = jobs[i];
                // Each entry is either an id or an id followed by a colon and more text. An entry
                // that does not parse becomes 0. For example, "12:a,7,x" gives [12, 7, 0].
                var pj = job.IndexOf(":") > 0 ? job.Substring(0, job.IndexOf(":")) : job;
                long j;
                long.TryParse(pj, out j);
                ljobs[i] = j;
            }
            return ljobs;
        }
    }
}
