/*
 * Plain data classes that RestSharp fills from the JSON returned by the printer's web services:
 * the session token, the installed app list, the result of an app install or delete, and the app's
 * settings with their digest. The request classes mirror the settings shape for sending values
 * back.
 */
using System;
using System.Collections.Generic;

namespace ZenmeBex.Web.Lexmark
{
	public class AuthenticationResponse
	{
		public String Access_Token { get; set; }

		public Int32 Expires_In { get; set; }

		public String Token_Type { get; set; }
	}

	public class AppListResponse
	{
		public List<Application> Apps { get; set; }
	}

	public class Application
	{
		public Build Build { get; set; }
		public String Description { get; set; }

		public String Framework { get; set; }

		public String Icon { get; set; }

		public String Id { get; set; }

		public String State { get; set; }
	}

	public class Build
	{
		public String Date { get; set; }

		public String Info { get; set; }

		public String Type { get; set; }

		public String Version { get; set; }
	}

	public class Vendor
	{
		public String Email { get; set; }

		public String Name { get; set; }
	}

	public class AppInstallResponse
	{
		public Application App { get; set; }

		public String Error { get; set; }
	}


	/// <summary>
	/// NewLexmarkDevice.Status turns this whole response into a LexmarkConfiguration to compare it
	/// with the device record.
	/// </summary>
	public class ConfigurationResponse
	{
		public String Digest { get; set; }

		public GlobalSettings Global { get; set; }
	}

	public class GlobalSettings
	{
		public String Digest { get; set; }

		public Dictionary<String, Setting> Settings { get; set; }
	}

	public class Setting
	{
		public String SettingSubType { get; set; }
		public SettingType SettingType { get; set; }
		public String Value { get; set; }
	}

	public class ConfigurationRequest
	{
		public String Digest { get; set; }

		public GlobalSettingsRequest Global { get; set; }

	}

	public class GlobalSettingsRequest
	{
		/// <summary>
		/// Values here are plain strings, unlike the typed Setting objects in responses.
		/// </summary>
		public Dictionary<String, String> Settings { get; set; }
	}

}
