/*
 * Registers licences for GdPicture, which takes a key string, and for Aspose.Pdf, which takes a
 * licence file path.
 */
using Aspose.Pdf;
using GdPicture14;

namespace ZenmeBex.Ocr.Core.Utils
{
	public static class LicenceHelper
	{
		public static void SetGdPictureLicence(string licenceKey)
		{
			var licenseManager = new LicenseManager();
			licenseManager.RegisterKEY(licenceKey);
		}

		public static void SetAsposeLicence(string filePath)
		{
			var license = new License();
			license.SetLicense(filePath);
		}
	}
}
