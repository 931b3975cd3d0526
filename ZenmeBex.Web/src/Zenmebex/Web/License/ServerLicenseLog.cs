/*
 * Pairs a license number with an associated content string.
 */
namespace ZenmeBex.Web.License
{
	internal class ServerLicenseLog
	{
		public string LicenseNumber { get; set; }

		public string Content { get; set; }	
	
	}
}
