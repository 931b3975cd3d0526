/*
 * Pairs an Id with the jobs and copies listed against it.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class GdprViewModel
    {
        public long Id { get; set; }

        public List<Job> Jobs { get; set; }

        public List<Copy> Copies { get; set; }
    }
}
