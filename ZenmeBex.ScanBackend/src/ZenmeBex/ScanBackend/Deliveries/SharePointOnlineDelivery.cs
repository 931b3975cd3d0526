/*
 * Variant of SharePointDelivery for SharePoint Online that authenticates with an OAuth bearer
 * token instead of context credentials. CanDeliver parses the connection string into _conf and
 * checks that a token exists. CreateDelivery must follow it: it hands _conf to the base as
 * _spConf, exchanges a refresh token for an access token and attaches that token to every request
 * of the context. Uploads go through FileCreationInformation and Author and Editor are left alone,
 * while the inherited DoDelivery and FinishDelivery do the rest.
 */
using Microsoft.SharePoint.Client;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using RestSharp;
using System;
using System.Linq;
using File = Microsoft.SharePoint.Client.File;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class SharePointOnlineDelivery : SharePointDelivery
    {
        private SharepointOnlineConfiguration _conf;

        public override bool CanDeliver()
        {
            _conf = JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(this.ConnectionString);
            var valid = !String.IsNullOrEmpty(_conf.RefreshToken) ||
                        User.Credentials.FirstOrDefault(e => e.Type == CredentialType.SHAREPOINT_ONLINE_TOKEN) != null;
            if (!valid)
            {
                Log.Warn("SharePoint Online has not global permission and user didn't authorize ZenmeBex.");
            }
            return valid;
        }

        public override bool CreateDelivery()
        {
            // Assigning the same configuration to the base field makes the inherited DeliverFile
            // build paths from the same Url, Web and Path.
            _spConf = _conf;
            var user = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.SHAREPOINT_ONLINE_TOKEN);
            var refreshToken = _conf.RefreshToken;
            // Here the user's own token overrides the global one, but only when the credential is
            // JSON. A non-JSON credential is ignored and the global token is used.
            if (user != null && user.Value.StartsWith("{"))
            {
                var myConf = JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(user.Value);
                Log.Debug("User has own SharePoint Online token.. use them");
                refreshToken = myConf.RefreshToken;
            }
            var accessToken = RefreshAccessToken(refreshToken);
            _clientContext = new ClientContext(_spConf.Url + _spConf.Web);
            // The access token is fetched once. Every request made by this context carries it, and
            // it is not refreshed during the delivery.
            _clientContext.ExecutingWebRequest += delegate(object sender, WebRequestEventArgs e)
            {
                e.WebRequestExecutor.RequestHeaders["Authorization"] = "Bearer " + accessToken;
            };
            return true;
        }

        private string RefreshAccessToken(string refreshToken)
        {
            var client = new RestClient("https://login.microsoftonline.com/");

            var request = new RestRequest("/common/oauth2/token", Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");

            var content = new System.Text.StringBuilder();
            // The form body requests the refresh_token grant. The client secret is percent-encoded
            // so characters such as & or + in it do not split or alter the form fields.
            content.Append("client_id=").Append(_conf.ClientId)
                .Append("&redirect_uri=https://oauth.scanservice.example/MicrosoftOnline/")
                .Append("&client_secret=").Append(Uri.EscapeDataString(_conf.ClientSecret))
                .Append("&grant_type=refresh_token")
                .Append("&resource=").Append(_conf.Url)
                .Append("&refresh_token=").Append(refreshToken);
            request.AddParameter("application/x-www-form-urlencoded", content.ToString(), ParameterType.RequestBody);
            var response = client.Execute<Token>(request);
            // Null Data means the response could not be read as a Token at all. A readable body
            // whose error field is set is the second failure case. Both stop the delivery with
            // DeliveryException.
            if (response.Data == null)
            {
                Log.Error("Error while getting access token: {0}", response.ErrorMessage);
                throw new DeliveryException("Cannot retrieve access token for Sharepoint Online");
            }
            if (!String.IsNullOrEmpty(response.Data.error))
            {
                Log.Error("Error while getting access token: {0}: {1}", response.Data.error, response.Data.error_description);
                throw new DeliveryException("Cannot retrieve access token for Sharepoint Online");
            }

            return response.Data.access_token;
        }

        protected override void UploadFile(string filename, System.IO.Stream fileStream)
        {
            // Adds the file with overwrite to the folder at Web + Path. The two are joined with no
            // separator, so Path needs its leading slash; for example, "/sites/a" and "/Docs" give
            // "/sites/a/Docs".
            var fci = new FileCreationInformation();
            fci.ContentStream = fileStream;
            fci.Url = filename;
            fci.Overwrite = true;

            // RequestTimeout is in milliseconds, so 3600000 is one hour.
            _clientContext.RequestTimeout = 3600000;
            var folder = _clientContext.Web.GetFolderByServerRelativeUrl(_conf.Web + _conf.Path);
            var newFile = folder.Files.Add(fci);

            _clientContext.Load(folder);
            _clientContext.Load(newFile);
            _clientContext.ExecuteQuery();
        }

        protected override void UpdateAuthorAndEditor(ListItem item)
        {
            // we don't need to touch Author and Editor as it is not literally supported
        }
    }

    /// <summary>
    /// Receives the token endpoint's JSON response. Property names match the response fields in
    /// snake case so RestSharp can map them. Only error, error_description and access_token are
    /// read.
    /// </summary>
    class Token
    {
        public string error { get; set; }
        public string error_description { get; set; }
        public string error_codes { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
        public string expires_in { get; set; }
        public string ext_expires_in { get; set; }
        public string expires_on { get; set; }
        public string not_before { get; set; }
        public string resource { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
    }
}
