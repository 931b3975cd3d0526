/*
 * Holds the print job page state: jobs, paging, search, a job detail, forced print options and a
 * comma-delimited string of selected job ids. IsSelected and RemoveId work on that string, and
 * ToPrintOptions packs the forced options.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using System.Collections.Generic;

namespace ZenmeBex.Web.Areas.Mfp.Models
{

    public class HomePrintViewModel
    {
        private string _selectedJobs;

        public IList<Job> Jobs { get; set; }

        public JobState Connector { get; set; }

        public int Page { get; set; }

        public bool EnableNext { get; set; }

        public Job JobDetail { get; set; }

        public string Search { get; set; }

        public long Id { get; set; }

        public ColorOption ForceColor { get; set; }

        public SidesOption ForceSides { get; set; }

        public int ForceCopies { get; set; }

        public string ForceRanges { get; set; }

        public FinishingOption Finishing { get; set; }

        public string SelectedJobs
        {
            // An unset value reads as "," so each id can be searched as ",id,", e.g. ",5,9," holds
            // 5 and 9.
            get { return _selectedJobs ?? ","; }
            set { _selectedJobs = value; }
        }

        public HomePrintViewModel()
        {
            Connector = JobState.Waiting;
            ForceColor = ColorOption.NotSelected;
            ForceSides = SidesOption.NotSelected;
            Finishing = FinishingOption.None;
        }

        public bool IsSelected(long id)
        {
            // The surrounding commas keep 5 from matching inside ",15,".
            return SelectedJobs.Contains(string.Format(",{0},", id));
        }

        public void RemoveId()
        {
            // Drops the current Id from the selection, e.g. ",5,9," with Id 5 becomes ",9,", then
            // clears Id to 0.
            _selectedJobs = SelectedJobs.Replace(string.Format(",{0},", Id), ",");
            Id = 0;
        }

        public PrintOptions ToPrintOptions()
        {
            return new PrintOptions { Sides = ForceSides, Color = ForceColor, Finishings = Finishing, Copies = ForceCopies, Ranges = ForceRanges };
        }
    }

}
