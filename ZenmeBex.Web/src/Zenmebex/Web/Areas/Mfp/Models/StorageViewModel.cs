using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using ZenmeBex.Storage;
using System.Collections.Generic;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    /// <summary>
    /// The panels' storage browser: the user's connectors, the listed items of the current folder
    /// and the print options of the chosen files.
    /// </summary>
    public class StorageViewModel
    {
        private string _selectedJobs;

        public IList<Destination> AvailableConnectors { get; set; }

        public long ConnectorId { get; set; }

        public IList<IStorageItem> Items { get; set; }

        public StorageItemDetail JobDetail { get; set; }

        /// <summary>
        /// The current folder as the storage parses it, e.g. "\folder\subfolder".
        /// </summary>
        public string Parent { get; set; }

        public string ParentTitle { get; set; }

        public int Page { get; set; }

        public string Search { get; set; }

        public string Id { get; set; }

        public ColorOption ForceColor { get; set; }

        public SidesOption ForceSides { get; set; }

        public int ForceCopies { get; set; }

        public string ForceRanges { get; set; }

        public FinishingOption Finishing { get; set; }

        public string SelectedJobs
        {
            get { return _selectedJobs ?? ","; }
            set { _selectedJobs = value; }
        }

        public StorageViewModel()
        {
            ForceColor = ColorOption.NotSelected;
            ForceSides = SidesOption.NotSelected;
            Finishing = FinishingOption.None;
        }

        public PrintOptions ToPrintOptions()
        {
            return new PrintOptions { Sides = ForceSides, Color = ForceColor, Finishings = Finishing, Copies = ForceCopies, Ranges = ForceRanges };
        }
    }
}
