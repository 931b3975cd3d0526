/*
 * Adds what ReloadSharepoint needs to the external list settings: site URL and web, sign-in
 * details, key and display columns, a refresh period and the last seen change time.
 */
using System;
using System.Net;

namespace ZenmeBex.Contracts.ExternalList
{
    public class SharepointListConfiguration : ExternalListConfiguration
    {
        public string Url { get; set; }
        public string Web { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string ValueField { get; set; }
        public string DisplayField { get; set; }
        public int RefreshPeriod { get; set; }
        public DateTime LastModification { get; set; }

        public SharepointListConfiguration()
        {
            // The default refresh period is 24. Nothing in this class reads it.
            RefreshPeriod = 24;
        }

        public NetworkCredential Credentials
        {
            get
            {
                // Each read builds a new credential from the current Login, Password and Domain.
                return new NetworkCredential(Login, Password, Domain);
            }
        }
    }
}
