/*
 * Pairs a page title with a list of jobs to display.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class SimpleViewModel
    {
        public string Title { get; set; }

        public List<Job> Jobs { get; set; }
    }
}
