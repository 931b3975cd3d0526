/*
 * Drives printers that expose the bearer-token web services: the constructor logs in once, and
 * every later request carries that token. Installation uploads two .fls packages to the app list
 * endpoint. The install check finds the app by id, requires the terminal folder's version and
 * starts the app if it is not running. Configuration reads the text settings, keeps their first
 * line and replaces the rest with values built from the device record. Status compares the JSON
 * settings with that record, and uninstall stops the app before deleting it.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using RestSharp;
using System;
using System.Linq;
using System.Net;

namespace ZenmeBex.Web.Lexmark
{
	public class NewLexmarkDevice : LexmarkDevice
	{
		private static readonly String AUTH_URL = "/webservices/auth/session";

		private static readonly String APP_LIST_URL = "/webservices/esf/apps";
		private static readonly String APP_URL = APP_LIST_URL + "/zenmebex";
		private static readonly String START_URL = APP_URL + "/start";
		private static readonly String STOP_URL = APP_URL + "/stop";

		private static readonly String CONFIG_URL = APP_URL + "/settings";

		private String _accessToken;

		public NewLexmarkDevice(Device device, LexmarkTerminal terminal) : base(device, terminal)
		{
			// Authenticate throws UnauthorizedAccessException on failure, so construction fails
			// rather than leaving an instance without a token.
			_accessToken = Authenticate();

		}


		private RestRequest CreateAuthenticatedRequest(String url, Method method, bool useJson = true)
		{
			var request = new RestRequest(url, method);
			request.AddHeader("Authorization", "Bearer " + _accessToken);
			// Forcing the content type lets RestSharp's JSON deserializer parse the body whatever
			// header the device returns.
			if (useJson) request.OnBeforeDeserialization = resp => { resp.ContentType = "application/json"; };
			return request;
		}

		private String Authenticate()
		{
			var request = new RestRequest(AUTH_URL, Method.POST);
			request.AddParameter("grant_type", "password");
			request.AddParameter("password", _device.DevicePassword);
			// A null login is sent as an empty username.
			request.AddParameter("username", _device.DeviceLogin ?? string.Empty);
			request.OnBeforeDeserialization = resp => { resp.ContentType = "application/json"; };

			var response = _client.Execute<AuthenticationResponse>(request);
			if (response.StatusCode == System.Net.HttpStatusCode.OK && response.Data != null)
			{
				return response.Data.Access_Token;
			}
			throw new UnauthorizedAccessException();
		}

		internal override bool ConfigureTerminal()
		{
			var text = GetTextConfig();
			if (text == null)
			{
				return false;
			}
			// Keeps the first line with its newline: for "v1\na" that is "v1\n". A body with no
			// newline keeps nothing, since IndexOf gives -1.
			var partial = text.Substring(0, text.IndexOf('\n') + 1);   // version line is required
			var cfg = new LexmarkConfiguration(_device);
			// Each entry becomes a line such as esf.zenmebex.layout "2", and the entries are
			// joined by newlines with no trailing one.
			partial += String.Join("\n", cfg.ToDictionary().Select(e => string.Format("esf.zenmebex." + e.Key + " \"" + e.Value + "\"")));

			var request = CreateAuthenticatedRequest(CONFIG_URL, Method.POST);
			request.AddHeader("Content-Type", "application/vnd.lxk.esf.v1.0.0+text");
			request.AddHeader("Accept", "application/vnd.lxk.esf.v1.0.0+text");
			request.AddParameter("text/plain", partial, ParameterType.RequestBody);       // ContentType
			var response = _client.Execute(request);
			return response.StatusCode == System.Net.HttpStatusCode.OK;
		}

		internal override bool InstallTerminal()
		{
			// Only the second upload's result decides the return value.
			InstallFls("zenmebex2modern.fls", _terminal.ModernFls);
			return InstallFls("zenmebex.fls", _terminal.TerminalFls);
		}

		private bool InstallFls(String filename, String filepath)
		{
			var request = CreateAuthenticatedRequest(APP_LIST_URL, Method.POST);
			request.AddFile(filename, filepath);
			var response = _client.Execute<AppInstallResponse>(request);
			// The device answers a successful upload with 201 Created.
			return response.StatusCode == System.Net.HttpStatusCode.Created;
		}

		internal override bool IsZenmeBexInstalled()
		{
			var request = CreateAuthenticatedRequest(APP_LIST_URL, Method.GET);
			var response = _client.Execute<AppListResponse>(request);
			if (response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				var app = response.Data.Apps.FirstOrDefault(e => e.Id == "zenmebex");
				// An app installed with a version other than the terminal folder's counts as not
				// installed.
				if (app != null && AppVersion.Parse(app.Build.Version).Equals(_terminal.Version))
				{
					// The start request is sent only when the app is not already running.
					return app.State == "running" || this.StartZenmeBexApp();
				}
				return false;
			}
			return false;
		}

		private bool StartZenmeBexApp()
		{
			var request = CreateAuthenticatedRequest(START_URL, Method.POST);
			var response = _client.Execute(request);
			// Start and stop report success with 204 No Content.
			return response.StatusCode == System.Net.HttpStatusCode.NoContent;
		}

		private ConfigurationResponse GetConfig()
		{
			var request = CreateAuthenticatedRequest(CONFIG_URL, Method.GET);
			var response = _client.Execute<ConfigurationResponse>(request);
			if (response.StatusCode != System.Net.HttpStatusCode.OK) { return null; }
			return response.Data;
		}

		private string GetTextConfig()
		{
			// JSON handling is off here because the text form of the settings is read as a raw
			// string.
			var request = CreateAuthenticatedRequest(CONFIG_URL, Method.GET, false);
			request.AddHeader("Accept", "application/vnd.lxk.esf.v1.0.0+text");
			var response = _client.Execute(request);
			if (response.StatusCode != System.Net.HttpStatusCode.OK) { return null; }
			return response.Content;
		}



		internal override bool Status()
		{
			var config = GetConfig();
			if (config == null)
			{
				return false;
			}
			var device = new LexmarkConfiguration(_device);
			// Compares, through LexmarkConfiguration's == operator, the settings built from the
			// device record with those read back from the printer.
			return device == new LexmarkConfiguration(config);
		}

		internal override bool UninstallTerminal()
		{
			var request = CreateAuthenticatedRequest(STOP_URL, Method.POST);
			var response = _client.Execute(request);
			// The app must stop successfully before the delete is attempted.
			if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
			{
				return false;
			}
			return UninstallApp();
		}

		private bool UninstallApp()
		{
			var request = CreateAuthenticatedRequest(APP_URL, Method.DELETE);
			var response = _client.Execute<AppInstallResponse>(request);
			return response.StatusCode == System.Net.HttpStatusCode.OK;
		}
	}
}
