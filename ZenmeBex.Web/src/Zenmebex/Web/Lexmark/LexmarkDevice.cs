/*
 * Abstract base for driving a Lexmark printer's embedded web server over HTTPS at the device's IP.
 * Each subclass supplies its own endpoints for install, configure, uninstall and status checks.
 */
using System;
using System.Net;


using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts;

using ZenmeBex.Web.Helpers;
using Newtonsoft.Json.Linq;
using RestSharp;
using NLog;
using System.Web.Routing;
using System.Web.Helpers;
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.Lexmark
{
	public abstract class LexmarkDevice
	{
		protected UnsecureRestClient _client;
		protected Device _device;
		protected String _unlockUrl;
		protected LexmarkTerminal _terminal;

		internal abstract bool IsZenmeBexInstalled();

		internal abstract bool InstallTerminal();

		internal abstract bool ConfigureTerminal();

		internal abstract bool UninstallTerminal();
		internal abstract bool Status();

		public LexmarkDevice(Device device, LexmarkTerminal terminal)
		{
			_device = device;
			_terminal = terminal;
			_client = new UnsecureRestClient($"https://{_device.Ip}");
			// One cookie container per instance lets cookies set by earlier responses go out with
			// later requests.
			_client.CookieContainer = new System.Net.CookieContainer();
		}

		internal bool RemoteLogin(AuthenticationHandshake session)
		{
			var request = new RestRequest(_unlockUrl, Method.GET);
			var response = _client.Execute(request);
			// Success needs both HTTP 200 and a body of exactly "ok".
			return response.StatusCode == HttpStatusCode.OK && response.Content == "ok";
		}
	}
}
