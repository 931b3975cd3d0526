/*
 * Extends Session with the state of one scan session: its id, cached lists, parameter values,
 * filled values, keys marked as date-time and the last job id. The constructor creates every
 * collection except Filled, which stays null until set, and ResetLastJob records a new job id and
 * sets Filled back to null. SetDateTime adds a key only once, and IsDateTime checks whether a key
 * was marked.
 */
using System.Collections.Generic;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;

namespace ZenmeBex.KonicaMinolta
{
    class ScanSessionCacheItem : Session
    {
        public string SessionId { get; set; }
        public IList<ListItemsCache> Lists { get; set; }

        public IDictionary<string, string> Parameters { get; set; }

        public Dictionary<string, string> Filled { get; set; }


        private IList<string> DateTime { get; set; }

        public string LastJobId { get; set; }

        public ScanSessionCacheItem(string sessionId, PanelLanguage language): base(language)
        {
            SessionId = sessionId;
            Lists = new List<ListItemsCache>();
            Parameters = new Dictionary<string, string>();
            DateTime  = new List<string>();
        }

        public void ResetLastJob(string jobId)
        {
            LastJobId = jobId;
            Filled = null;
        }

        public void SetDateTime(string key)
        {
            if (!DateTime.Contains(key)) DateTime.Add(key);
        }

        public bool IsDateTime(string key)
        {
            return DateTime.Contains(key);
        }

    }

}
