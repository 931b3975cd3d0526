/*
 * Holds a job read from JSON, with its title, its finish time and a list of accounting entries.
 */
namespace ZenmeBex.Web.Models
{
    using System;
    using System.Collections.Generic;

    public class LocalJob
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public IList<LocalAccounting> Accountings { get; set; }
        public DateTime Finished { get; set; }
    }
}
