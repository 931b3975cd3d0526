/*
 * Holds the descriptive fields that Detail methods fill in for one stored item or job.
 */
using System;

namespace ZenmeBex.Storage
{
    public class StorageItemDetail
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Owner { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// Formatted with the current culture's short date and short time patterns.
        /// </summary>
        public string CreatedString
        {
            get { return string.Format("{0} {1}", Created.ToShortDateString(), Created.ToShortTimeString()); }
        }

        public string Source { get; set; }

        public string FileType { get; set; }
    }
}
