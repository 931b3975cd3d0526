/*
 * Builds OAuth sign-in addresses for OneDrive and redeems the returned authorization codes for
 * refresh tokens: personal accounts use the Live login service, business accounts the common Azure
 * AD token endpoint. GetAuthenticationUri picks the personal or business sign-in address. The code
 * the user brings back goes to GetPersonalRefreshToken or GetBusinessRefreshToken. The business
 * path makes two token requests. The first, for the Microsoft Graph resource, gives an access
 * token that DiscoverService uses to read the user's mySite, from which the resource and API
 * endpoint are derived. The second redeems the first refresh token for that resource. Exceptions
 * in the token requests are logged and end in a null result, as do non-OK replies.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using ZenmeBex.Contracts.Configuration;
using RestSharp;

namespace ZenmeBex.Web.Helpers
{
	public class OneDriveHelper
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		public static string GetPersonalRefreshToken(string code)
		{
			// Stays null on a non-OK status, an incomplete response or any exception, so callers
			// must treat null as failure.
			string jArray = null;
			RestClient restClient = new RestClient("https://login.live.com/");
			// On a POST, RestSharp sends these parameters as form fields in the request body,
			// which is how the authorization-code grant expects them.
			RestRequest request = new RestRequest("oauth20_token.srf", Method.POST);
			request.AddParameter("client_id", "YOUR_ONEDRIVE_CLIENT_ID");
			request.AddParameter("redirect_uri", "https://login.live.com/oauth20_desktop.srf");
			request.AddParameter("client_secret", "YOUR_ONEDRIVE_CLIENT_SECRET");
			request.AddParameter("code", code);
			request.AddParameter("grant_type", "authorization_code");
            IRestResponse resp = null;
			try
			{
				resp = restClient.Execute(request);
				if (resp.StatusCode == HttpStatusCode.OK && resp.ResponseStatus == ResponseStatus.Completed)
				{
					// Only the refresh token is kept from the JSON reply; the access token that
					// comes with it is dropped.
					jArray = JObject.Parse(resp.Content)["refresh_token"].Value<string>();
				}
			}
			catch (Exception e)
			{
				Log.Error(e, "Error while requesting refresh token for OneDrive.");
			}
			return jArray;
		}

		public static string GetPersonalAuthenticationUri(long id)
		{
			// The id travels in the state parameter, which the sign-in service hands back together
			// with the code; the offline access scope is what makes the token reply include a
			// refresh token.
			return $"{"https://login.live.com/"}oauth20_authorize.srf?client_id={"YOUR_ONEDRIVE_CLIENT_ID"}&response_type=code&redirect_uri={"https://login.live.com/oauth20_desktop.srf"}&state=personal&scope=onedrive.readwrite%20wl.offline_access&display=popup&state={id}";
		}

		public static string GetBusinessAuthenticationUri(OneDriveConfiguration conf, long id)
		{
		    // Id 0 returns the user to the Dashboard confirm page and any other id to the
		    // Destination one. ReturnUri is joined as is, so it needs a trailing slash; for id 0
		    // the address ends in ReturnUri followed by Dashboard/OneDriveConfirm/.
		    var prefix = id == 0 ? "Dashboard" : "Destination";
			return $"{"https://login.microsoftonline.com/"}{"common/oauth2/authorize"}?response_type=code&client_id={conf.ClientId}&redirect_uri={conf.ReturnUri}{prefix}/OneDriveConfirm/&state={id}";
		}

		public static string GetAuthenticationUri(OneDriveConfiguration conf, long id, bool business)
		{
		    return business ? GetBusinessAuthenticationUri(conf, id) : GetPersonalAuthenticationUri(id);
		}

		/// <summary>
		/// Writes EndpointUri, ResourceId and Token into the passed conf and returns that same
		/// object.
		/// </summary>
		public static OneDriveConfiguration GetBusinessRefreshToken(OneDriveConfiguration conf, string code, bool user = false)
		{
            // This first request redeems the code for the Graph resource; its access token is used
            // only for discovery.
            var firstResponse = GetInfoFromBusiness(conf, "code", code, "https://graph.microsoft.com/", "authorization_code", user);
            var refreshToken = firstResponse["refresh_token"].Value<string>();
		    var discovery = DiscoverService(firstResponse["access_token"].Value<string>());
            if (discovery != null)
            {
                conf.EndpointUri = discovery.EndpointUri;
                conf.ResourceId = discovery.ResourceId;
                // Exchanges the first refresh token for one scoped to the discovered resource, and
                // that one is the token stored on conf.
                var secondResponse = GetInfoFromBusiness(conf, "refresh_token", refreshToken, conf.ResourceId, "refresh_token", user);
                conf.Token = secondResponse["refresh_token"].Value<string>();
            }
            else
		    {
		        // Token is left as it was, so the caller gets conf back without a new token.
		        Log.Warn("Unable to get OneDrive service");
		    }
		    return conf;
		}

		/// <summary>
		/// codeType names the form field that carries code, so one request shape serves both the
		/// code redemption and the refresh-token grant. The user flag picks the Dashboard or
		/// Destination confirm page for redirect_uri, which has to match the one used at sign-in.
		/// </summary>
		public static JObject GetInfoFromBusiness(OneDriveConfiguration conf, string codeType, string code, string resource, string grantType, bool user)
		{
			JObject content = null;
			RestClient restClient = new RestClient("https://login.microsoftonline.com/");
            RestRequest request = new RestRequest("common/oauth2/token", Method.POST);
            request.AddParameter("client_id", conf.ClientId);
            IRestResponse resp = null;
            request.AddParameter("redirect_uri", $"{conf.ReturnUri}{(user ? "Dashboard" : "Destination")}/OneDriveConfirm/");
			request.AddParameter(codeType, code);
			request.AddParameter("resource", resource);
            request.AddParameter("grant_type", grantType);
			try
			{
				resp = restClient.Execute(request);
				if (resp.StatusCode == HttpStatusCode.OK && resp.ResponseStatus == ResponseStatus.Completed)
				{
					content = JObject.Parse(resp.Content);
				}
			}
			catch (Exception e)
			{
				Log.Error(e, "Error while requesting refresh token for OneDrive.");
			}
			return content;
		}

	    /// <summary>
	    /// Only the mySite field of the Graph user reply is read.
	    /// </summary>
	    private class DiscoveryResponse
		{
			public string mySite { get; set; }
		}

		private class DiscoveryResult
		{
			public string EndpointUri { get; set; }
			public string ResourceId { get; set; } 
		}

		/// <summary>
		/// There is no try/catch here, so a failed download or bad JSON throws out to
		/// GetBusinessRefreshToken.
		/// </summary>
		private static DiscoveryResult DiscoverService(string token)
		{
			using (var client = new WebClient())
			{
				client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + token);
				client.Headers.Add(HttpRequestHeader.Accept, "application/json");
				var dr = JsonConvert.DeserializeObject<DiscoveryResponse>(client.DownloadString("https://graph.microsoft.com/v1.0/me?$select=mySite"));
				if (string.IsNullOrEmpty(dr.mySite))
				{
					return null;
				}
				var resource = new Uri(dr.mySite).GetLeftPart(UriPartial.Authority);
				return new DiscoveryResult { ResourceId = $"{resource}/", EndpointUri = $"{dr.mySite}_api/v2.0" };
			}
		}

	    /// <summary>
	    /// Lists the services from the discovery endpoint and returns its value array, or null
	    /// after a non-OK reply or an exception.
	    /// </summary>
	    public static JArray OldDiscoverService(string token)
        {
			RestClient restClient = new RestClient("https://api.office.com/");
            RestRequest request = new RestRequest("discovery/v2.0/me/services", Method.GET);
            request.AddHeader("Authorization", $"Bearer {token}");
            IRestResponse resp = null;
			try
			{
				resp = restClient.Execute(request);
                if (resp.StatusCode == HttpStatusCode.OK && resp.ResponseStatus == ResponseStatus.Completed)
				{
					return (JArray)JObject.Parse(resp.Content)["value"];
				}
			}
			catch (Exception e)
			{
				Log.Error(e, "Error while requesting refresh token for OneDrive");
			}
			return null;
		}
	}
}
