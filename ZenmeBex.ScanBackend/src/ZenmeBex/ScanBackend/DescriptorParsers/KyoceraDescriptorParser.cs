using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Converter;
using ZenmeBex.Model.Nomenclatures;
using ZenmeBex.Storage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.ScanBackend.DescriptorParsers
{
	/// <summary>
	/// Rozparsování deskriptoru Kyocera.
	/// </summary>
	class KyoceraDescriptorParser : HpDescriptorParser
	{
		/// <summary>
		/// Klíč s názvem souboru, ve kterém je uložen soubor s parametry pro sken v rámci deskriptoru.
		/// </summary>
		public override string ParameterFileKey => "ParameterFile";

        /// <summary>
        /// Typické rozšíření souborů pro deskriptor.
        /// </summary>
        public virtual string DescriptorFile => ".kyo";

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="service">Přístup k ověřovací službě.</param>
		/// <param name="flowRepo">Repozitory se skenovacími toky.</param>
        /// <param name="deviceRepo">Repozitory zařízení.</param>
        public KyoceraDescriptorParser(
			IAuthenticationService service, 
			IScanFlowRepository flowRepo, 
			IDeviceRepository deviceRepo 
			) : base(service, flowRepo, deviceRepo)
		{

		}

		/// <summary>
		/// Najde v seznamu vstupních souborů soubor, který je deskriptorem a uloží si Id v recepci.
		/// </summary>
		/// <param name="files">Seznam vstupních souborů.</param>
		/// <returns>Find.</returns>
		protected override bool FindDescriptorFile(IEnumerable<string> files)
		{
			// The first file whose name ends with the descriptor suffix wins, ignoring case;
			// subclasses change only the suffix.
			var xmlFile = files.FirstOrDefault(e => e.EndsWith(DescriptorFile, StringComparison.InvariantCultureIgnoreCase));
			if (xmlFile == null)
				return false;
			_ids = JsonConvert.DeserializeObject<Dictionary<String, String>>(
				System.IO.File.ReadAllText(xmlFile));
			// A descriptor holding the JSON literal null yields false here.
			return _ids != null;
		}

        /// <summary>
        /// Zparsuje parametry do společného slovníku.
        /// </summary>
        /// <returns>Parsovaný slovník.</returns>
        protected override IDictionary<string, string> ParseParameters()
        {
            var parameters = base.ParseParameters();
            // Separate must be present and hold "true" or "false" in any letter case, otherwise
            // this throws.
            if (bool.Parse(parameters["Separate"]))
            {
                // SeparateCode is copied to separationCode only when separation is on; otherwise
                // this method leaves separationCode unset.
                parameters["separationCode"] = parameters["SeparateCode"];
            }
            return parameters;
        }
    }
}
