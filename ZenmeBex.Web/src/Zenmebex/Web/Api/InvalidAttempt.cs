/*
 * Tracks failed attempts from one IP address within a sliding five-minute window. The constructor
 * records the first failure and Add records each later one, dropping older times. InvalidAttempts
 * counts the times still inside the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.Api
{
    public class InvalidAttempt
    {

        public string Ip { get; set; }
        private IList<DateTime> InvalidTimes { get; set; }

        /// <summary>
        /// Invalid attempt
        /// </summary>
        /// <param name="ip"></param>
        public InvalidAttempt(string ip)
        {
            Ip = ip;
            InvalidTimes = new List<DateTime>();
            InvalidTimes.Add(DateTime.Now);
        }

        /// <summary>
        /// Invalid attempts at this time
        /// </summary>
        /// <returns></returns>
        public int InvalidAttempts()
        {
            DateTime since = DateTime.Now.AddMinutes(-5);
            // The count is filtered again against the current time because entries may have aged
            // past five minutes since the last Add.
            return InvalidTimes.Count(e => e>=since);
        }

        /// <summary>
        /// Add new attempt
        /// </summary>
        public void Add()
        {
            InvalidTimes.Add(DateTime.Now);
            DateTime since = DateTime.Now.AddMinutes(-5);
            // Pruning here limits the list to the failures of the last five minutes.
            InvalidTimes = InvalidTimes.Where(e => e >= since).ToList();
        }
    }
}
