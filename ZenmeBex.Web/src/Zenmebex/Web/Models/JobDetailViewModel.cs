/*
 * Pairs one job with its list of copies for a detail view; both are set at construction.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class JobDetailViewModel
    {
        public Job Job { get; set; }

        public IList<Copy> Copies { get; set; }

        public JobDetailViewModel(Job job, IList<Copy> copies)
        {
            Job = job;
            Copies = copies;
        }
    }
}
