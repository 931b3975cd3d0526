/*
 * Payload of a license activation call. The constructor stamps it with the current local time in
 * ticks and the version string from VersionInfo.
 */
using ZenmeBex.Contracts;
using System;

namespace ZenmeBex.Web.License
{
	public class LicenseActivationRequest
	{
		public ActivationRequestType Operation { get; set; }
		public Guid LicenseGuid { get; set; }
		public string LicenseNumber { get; set; }
		public string HardwareKey { get; set; }
		public long Ticks { get; set; }
		public string Version { get; set; }

		public LicenseActivationRequest()
		{
			Ticks = DateTime.Now.Ticks;
			Version = VersionInfo.ToString();
		}

	}
}
