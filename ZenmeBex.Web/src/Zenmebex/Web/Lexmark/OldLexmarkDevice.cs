/*
 * Drives printers that use the older servlet pages. The constructor probes the device once to
 * choose a URL prefix and the matching .fls package, then builds every endpoint from that prefix.
 * Installation uploads two packages in order and polls an install status page after each.
 * Configuration starts the app and then posts its settings to the info page, which Status reads
 * back as JSON and compares with the device record. Uninstall walks the stop, uninstall and
 * confirm pages in that order.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using Newtonsoft.Json.Linq;
using NLog;
using RestSharp;
using System;
using System.Net;
using System.Threading;

namespace ZenmeBex.Web.Lexmark
{
	public class OldLexmarkDevice : LexmarkDevice
	{
		protected static Logger Log = LogManager.GetCurrentClassLogger();

		private String _infoUrl;
		private String _installUrl;
		private String _statusUrl;
		private String _startUrl;
		private String _stopUrl;
		private String _uninstallUrl1;
		private String _uninstallUrl2;
		private String _deviceFls;

		public OldLexmarkDevice(Device device, LexmarkTerminal terminal) : base(device, terminal)
		{
			// This is a network call made during construction. With prefix "esf" the info URL is
			// /esf/prtapp/apps/zenmebexinfo; otherwise it is
			// /cgi-bin/direct/printer/prtapp/apps/zenmebexinfo.
			var prefix = DetectPrefix();
			_deviceFls = prefix == "esf" ? terminal.ModernFls : terminal.LegacyFls;
			this._infoUrl = String.Format("/{0}/prtapp/apps/zenmebexinfo", prefix);
			this._unlockUrl = String.Format("/{0}/prtapp/apps/zenmebexunlock", prefix);
			this._installUrl = String.Format("/{0}/prtappauth_fwupdate/admin/appinstallokservlet", prefix);
			this._statusUrl = String.Format("/{0}/prtappauth_fwupdate/admin/installstatusservelet", prefix);
			this._startUrl = String.Format("/{0}/prtappauth/admin/startservlet?SelectedAppsNames=zenmebex", prefix);
			this._stopUrl = String.Format("/{0}/prtappauth/admin/stopservlet?SelectedAppsNames=zenmebex", prefix);
			this._uninstallUrl1 = String.Format("/{0}/prtappauth/admin/uninstallservlet?SelectedAppsNames=zenmebex", prefix);
			this._uninstallUrl2 = String.Format("/{0}/prtappauth/admin/uninstallokservlet", prefix);
		}

		private string DetectPrefix()
		{
			// Any status other than 200 from this esf page selects the legacy prefix.
			var request = new RestRequest("/esf/prtappauth/admin/uninstallokservlet", Method.GET);
			var response = _client.Execute(request);
			if (response.StatusCode != HttpStatusCode.OK)
			{
				return "cgi-bin/direct/printer";
			}
			return "esf";
		}

		internal override bool ConfigureTerminal()
		{
			// Settings are posted only after the start page answers 200.
			var request = new RestRequest(this._startUrl, Method.GET);
			var response = _client.Execute(request);
			if (response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				request = new RestRequest(this._infoUrl, Method.POST);
				// The url value comes from the IIS SSL binding found for the device IP, and the
				// enum values are sent as integers.
				request.AddParameter("url", IISHelper.GetSslBinding(_device.Ip).ToUrl(true));
				request.AddParameter("authentication", (int)_device.AuthenticationMethod);
				request.AddParameter("landing", (int)_device.LandingPage());
				request.AddParameter("layout", (int)_device.TerminalLayout);
				response = _client.Execute(request);
				return response.StatusCode == System.Net.HttpStatusCode.OK;
			}
			return false;
		}

		internal override bool IsZenmeBexInstalled()
		{
			var request = new RestRequest(this._infoUrl, Method.GET);
			var response = _client.Execute(request);
			return response.StatusCode == System.Net.HttpStatusCode.OK;
		}

		internal override bool InstallTerminal()
		{
			Log.Info("Installing FLS files on Lexmark device {0}", _device);
			// If the first package fails, the terminal package is not uploaded.
			return InstallFls(_deviceFls) && InstallFls(_terminal.TerminalFls);
		}

		private bool InstallFls(String filename)
		{
			var request = new RestRequest(this._installUrl, Method.POST);
			request.AddFile("file", filename);
			var response = _client.Execute(request);
			var result = false;
			if (response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				var doLoop = true;
				var loops = 0;
				request = new RestRequest(this._statusUrl, Method.GET);
				// Polls once a second. While the marker is still present, loops 0 through 60 sleep
				// and poll again; at loops 61 the loop stops with a warning and a false result, so
				// the wait is about 61 seconds. Non-200 status responses count toward the same
				// limit.
				while (doLoop)
				{
					response = _client.Execute(request);
					if (response.StatusCode == System.Net.HttpStatusCode.OK)
					{
						var content = response.Content;
						// A status body without the install_in_progress marker ends the loop as a
						// success.
						if (content.IndexOf("install_in_progress") <= 0)
						{
							Log.Info("Final status: {0}", content);
							result = true;
							doLoop = false;
						}
						else
						{
							if (loops > 60)
							{
								Log.Warn("60s timeout.. status: {0}", content);
								doLoop = false;
							}
							else
							{
								Thread.Sleep(1000);
							}
						}
						loops++;
					}
					else if (loops > 60)
					{
						Log.Warn("60s timeout.. status code: {0}", response.StatusCode);
						doLoop = false;
					}
					else
					{
						Thread.Sleep(1000);
						loops++;
					}
				}
			}
			return result;
		}

		internal override bool UninstallTerminal()
		{
			var request = new RestRequest(_stopUrl, Method.GET);
			var response = _client.Execute(request);
			if (response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				// Each step must answer 200 before the next is sent; the last step is a POST that
				// confirms the uninstall.
				request = new RestRequest(_uninstallUrl1, Method.GET);
				response = _client.Execute(request);
				if (response.StatusCode == System.Net.HttpStatusCode.OK)
				{
					request = new RestRequest(_uninstallUrl2, Method.POST);
					response = _client.Execute(request);
					return response.StatusCode == System.Net.HttpStatusCode.OK;
				}
			}
			return false;

		}

		internal override bool Status()
		{
			var result = false;
			var request = new RestRequest(this._infoUrl, Method.GET);
			var response = _client.Execute(request);
			if (response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				result = true;
				// Every field must match: authentication, landing page and layout must equal the
				// device record as integers, and url only needs to be non-empty.
				var json = JObject.Parse(response.Content);

				var authentication = json["authentication"];
				result &= authentication.Value<Int32>() == (Int32)_device.AuthenticationMethod;

				var landing = json["landing"];
				result &= landing.Value<Int32>() == (Int32)_device.LandingPage();

				var layout = json["layout"];
				result &= layout.Value<Int32>() == (Int32)_device.TerminalLayout;

				var url = json["url"];
				result &= !String.IsNullOrEmpty(url.Value<String>());
			}
			return result;
		}
	}
}
