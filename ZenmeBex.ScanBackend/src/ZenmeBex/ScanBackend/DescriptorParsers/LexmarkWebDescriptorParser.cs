using ZenmeBex.Contracts;
using ZenmeBex.Converter;
using ZenmeBex.Model.Nomenclatures;
using ZenmeBex.Storage;

namespace ZenmeBex.ScanBackend.DescriptorParsers
{
    /// <summary>
    /// Rozparsování deskriptoru Lexmark Web Scan.
    /// </summary>
    class LexmarkWebDescriptorParser : KyoceraDescriptorParser
	{
        /// <summary>
        /// Typické rozšíření souborů pro deskriptor.
        /// </summary>
        public override string DescriptorFile => "lexmark.json";

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="service">Přístup k ověřovací službě.</param>
		/// <param name="flowRepo">Repozitory se skenovacími toky.</param>
        /// <param name="deviceRepo">Repozitory zařízení.</param>
        public LexmarkWebDescriptorParser(
			IAuthenticationService service, 
			IScanFlowRepository flowRepo, 
			IDeviceRepository deviceRepo 
			) : base(service, flowRepo, deviceRepo)
		{

		}
	}
}
