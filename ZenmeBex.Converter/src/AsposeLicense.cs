/*
 * Applies one embedded license text to seven Aspose libraries (PDF, Words, Cells, Slides, Imaging,
 * Email, BarCode). The only instance is created by the static Production field, so the constructor
 * and its seven SetLicense calls run during type initialization, before any code can read that
 * field. Each SetLicense call gets its own fresh stream from the License property.
 */
using System.IO;
using System.Text;
using aPdf = Aspose.Pdf;
using aWords = Aspose.Words;
using aCells = Aspose.Cells;
using aSlides = Aspose.Slides;
using aImaging = Aspose.Imaging;
using aEmail = Aspose.Email;
using aBarCode = Aspose.BarCode;

namespace ZenmeBex.Converter
{
	internal class AsposeLicense
	{
		/// <summary>
		/// DocumentConverterFactory reads this field, so licensing has happened before the factory
		/// hands out a converter.
		/// </summary>
		public static AsposeLicense Production = new AsposeLicense();

		private const string LicenseData = 
@"<?xml version=""1.0"" encoding=""utf-8""?>
<License>
  <Data>
    <LicensedTo>ZenmeBex</LicensedTo>
    <EmailTo>licensee@mail.example</EmailTo>
    <LicenseType>Developer OEM</LicenseType>
    <LicenseNote>Limited to 1 developer, unlimited physical locations</LicenseNote>
    <OrderID>ORDER-ID-PLACEHOLDER</OrderID>
    <UserID>USER-ID-PLACEHOLDER</UserID>
    <OEM>This is a redistributable license</OEM>
    <Products>
      <Product>Aspose.Total for .NET</Product>
    </Products>
    <EditionType>Enterprise</EditionType>
    <SerialNumber>SERIAL-NUMBER-PLACEHOLDER</SerialNumber>
    <SubscriptionExpiry>20151120</SubscriptionExpiry>
    <LicenseVersion>3.0</LicenseVersion>
    <LicenseInstructions>http://www.aspose.com/corporate/purchase/license-instructions.aspx</LicenseInstructions>
  </Data>
  <Signature>LICENSE-SIGNATURE-PLACEHOLDER</Signature>
</License>";

		/// <summary>
		/// Builds a new MemoryStream on every get, so each SetLicense call reads the text from
		/// position zero rather than from a stream another library has already consumed. ASCII
		/// encoding turns any non-ASCII character into '?'.
		/// </summary>
		private static Stream License { get { return new MemoryStream(Encoding.ASCII.GetBytes(LicenseData)); } }

		private readonly aPdf.License _pdfLicense = new aPdf.License();
		private readonly aWords.License _wordsLicense = new aWords.License();
		private readonly aCells.License _cellsLicense = new aCells.License();
		private readonly aSlides.License _slidesLicense = new aSlides.License();
		private readonly aImaging.License _imagingLicense = new aImaging.License();
		private readonly aEmail.License _emailLicense = new aEmail.License();
		private readonly aBarCode.License _barcodeLicense = new aBarCode.License();

		private AsposeLicense()
		{
            NLog.LogManager.GetCurrentClassLogger().Trace("Initializing Aspose License!");

			_pdfLicense.SetLicense(License);
			_wordsLicense.SetLicense(License);
			_cellsLicense.SetLicense(License);
			_slidesLicense.SetLicense(License);
			_imagingLicense.SetLicense(License);
			_emailLicense.SetLicense(License);
			_barcodeLicense.SetLicense(License);
		}

		/// <summary>
		/// Returns "True" or "False" from null checks on the PDF, Words, Cells, Slides, Imaging and
		/// Email license fields; the factory logs this string.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}", (_pdfLicense != null
				&& _wordsLicense != null
				&& _cellsLicense != null
				&& _slidesLicense != null
				&& _imagingLicense != null
				&& _emailLicense != null));
		}
	}
}
