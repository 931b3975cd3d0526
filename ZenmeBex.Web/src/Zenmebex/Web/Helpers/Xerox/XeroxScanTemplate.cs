/*
 * Fills a scan template read from disk with the settings of one scan job. The constructor loads
 * the template text into a StringBuilder, and Inject replaces each bracketed placeholder, such as
 * "[SCAN_SIDES]", with a value mapped from the user's settings, the scan flow, the server binding
 * and the metadata. ToString returns the filled text. Placeholders that were already filled are no
 * longer in the buffer, so calling Inject a second time cannot change them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.InterOp;

namespace ZenmeBex.Web.Helpers.Xerox
{

    /// <seealso cref="http://www.support.xerox.com/support/office-multifunction-printers/scan-template-manager/white-papers/enus.html" />
    /// <seealso cref="http://www.xerox.com/downloads/usa/en/c/cert_XST_TemplateBuilder_SW_v1_v2.pdf" />
    public class XeroxScanTemplate
    {
        private StringBuilder Xst { get; set; }
        private Config Config { get; set; }

        public XeroxScanTemplate(string filename, Config config)
        {
            // The whole file is read here, so file errors are thrown from the constructor.
            Xst = new StringBuilder(File.ReadAllText(filename));
            Config = config;
        }

        public override string ToString()
        {
            return Xst.ToString();
        }

        private void _Update(ScanTemplateVariable source, string replacement)
        {
            // Builds the placeholder as the variable's string form in square brackets and replaces
            // every occurrence of it. If the placeholder is absent, the text is left unchanged and
            // no error is raised.
            Xst.Replace(string.Format("[{0}]", source), replacement);
        }

        private void _Update(ScanTemplateVariable source, Enum replacement)
        {
            // The enum member's name is written into the template; for example,
            // ScanSides.TWO_SIDED becomes the text "TWO_SIDED".
            _Update(source, replacement.ToString());
        }

        public void Inject(IList<Setting> settings, ScanFlow flow, Binding binding, IDictionary<string, string> metadata)
        {
            _Update(ScanTemplateVariable.TEMPLATE_NAME, "odScan.xst");                      //  scenario

            _Update(ScanTemplateVariable.BLANK_PAGE_REMOVAL, ParseBlankPageRemoval(flow));
            
            _Update(ScanTemplateVariable.SCAN_COLOR, ParseColor(settings));
            _Update(ScanTemplateVariable.SCAN_SIDES, ParseSides(settings));
            _Update(ScanTemplateVariable.SCAN_RESOLUTION, ParseResolution(settings));
            // Size names spell the decimal point as "p", so NA_8p5x11LEF is written as
            // "NA_8.5x11LEF".
            _Update(ScanTemplateVariable.MEDIA_SIZE, ParseSize(settings).ToString().Replace("p", "."));
            _Update(ScanTemplateVariable.DOCUMENT_FORMAT, ParseFormat(flow.Output.Format));
            InjectDestination(binding);
            Inject(metadata);
        }

        private void InjectDestination(Binding binding)
        {
            _Update(ScanTemplateVariable.DESTINATION_PROTOCOL, binding.IsSecure ? Protocol.HTTP_SECURE : Protocol.HTTP);
            _Update(ScanTemplateVariable.DESTINATION_CONNECTION, binding.ToServerPort(true));
            // The path is left empty because the upload location is supplied through
            // XrxHTTPScriptLocation in the add-on lines below.
            _Update(ScanTemplateVariable.DESTINATION_PATH, string.Empty);

            // Template statements inserted verbatim, each on its own line with CRLF line breaks
            // and a two-space indent.
            string addons = "  boolean ServerValidationReq = FALSE;\r\n  string XrxHTTPScriptLocation = \"/mfp/Upload\";";
            _Update(ScanTemplateVariable.DESTINATION_ADDONS, addons);
        }

        public void Inject(IDictionary<string, string> metadataDictionary)
        {
            // Produces a header line, then one entry_N block per pair numbered from 1 in
            // enumeration order, then "end". For example, {"Dept":"Sales"} yields an entry_1 block
            // with MetaDataFieldName "Dept" and MetaDataValue "Sales". An empty dictionary yields
            // only the header and "end".
            StringBuilder metadata = new StringBuilder("[description xrx_dscrpt_metadata]").AppendLine();
            int i = 1;
            foreach (var metadataEntry in metadataDictionary)
            {
                metadata.AppendLine(_CreateEntryPoint(i, metadataEntry));
                ++i;
            }
            metadata.AppendLine("end");

            _Update(ScanTemplateVariable.METADATA, metadata.ToString());
            return;
        }

        private string _CreateEntryPoint(int id, KeyValuePair<string, string> metadata)
        {
            var entryPoint = new StringBuilder("entry_").Append(id).AppendLine("{");
            entryPoint.Append("  string MetaDataFieldName = \"").Append(metadata.Key).AppendLine("\";");
            entryPoint.Append("  string MetaDataValue = \"").Append(metadata.Value).AppendLine("\";");
            entryPoint.Append("}");
            return entryPoint.ToString();
        }

        private string _SettingValue(IEnumerable<Setting> settings, string key)
        {
            // Takes the first setting whose key matches exactly, comparing case-sensitively. A
            // missing key gives an empty string, and each parser below maps that to its default.
            Setting setting = settings.FirstOrDefault(e => e.Key == key);
            if (setting == null) return string.Empty;
            else return setting.Value;
        }

        private BlankPageRemoval ParseBlankPageRemoval(ScanFlow flow)
        {
            // The device keeps every page when the flow separates documents by barcode, or when
            // blank-page removal is not assigned to the device. Otherwise the device omits blank
            // pages.
            if (flow.Separation().Separation == SeparateMode.Barcode || 
                flow.Enhancements().RemoveBlankPages != ZenmeBex.Contracts.Enums.RemoveBlankPagesType.UseDevice)
            {
                return BlankPageRemoval.INCLUDE_ALL_PAGES;
            }
            else return BlankPageRemoval.OMIT_ALL_BLANK_PAGES;
        }

        private ScanResolution ParseResolution(IEnumerable<Setting> settings)
        {
            // Values outside the six listed, including a missing setting, fall back to 300x300.
            switch (_SettingValue(settings, ScanFlow.Resolution))
            {
                case "72":
                    return ScanResolution.RES_72X72;
                case "100":
                    return ScanResolution.RES_100X100;
                case "200":
                    return ScanResolution.RES_200X200;
                case "300":
                    return ScanResolution.RES_300X300;
                case "400":
                    return ScanResolution.RES_400X400;
                case "600":
                    return ScanResolution.RES_600X600;
            }
            return ScanResolution.RES_300X300;
        }

        private ScanSides ParseSides(IEnumerable<Setting> settings)
        {
            // Only the exact value "duplex" selects two-sided scanning; anything else selects
            // one-sided.
            switch (_SettingValue(settings, ScanFlow.Sides))
            {
                case "duplex":
                    return ScanSides.TWO_SIDED;
                case "simplex":
                default:
                    return ScanSides.ONE_SIDED;
            }
        }

        private ScanColor ParseColor(IEnumerable<Setting> settings)
        {
            // "one" maps to black-and-white and "bw" maps to grayscale; unknown or missing values
            // select AUTO.
            switch (_SettingValue(settings, ScanFlow.Color))
            {
                case "one":
                    return ScanColor.BLACK_AND_WHITE;
                case "bw":
                    return ScanColor.GRAYSCALE;
                case "full":
                    return ScanColor.FULL_COLOR;
                case "auto":
                default:
                    return ScanColor.AUTO;
            }
        }

        private DocumentFormat ParseFormat(Format format)
        {
            // Any format other than Pdf or Jpg is written as TIFF.
            if (format == Format.Pdf) return DocumentFormat.PDF;
            if (format == Format.Jpg) return DocumentFormat.JFIF_JPEG;
            return DocumentFormat.TIFF_V6;
        }

        private InputMediaSize ParseSize(IEnumerable<Setting> settings)
        {
            // Names ending in "R" map to SEF sizes and the plain A and B names map to LEF, while
            // Legal and A3 map to SEF. The match is case-sensitive, and unknown names select AUTO.
            switch (_SettingValue(settings, ScanFlow.Size))
            {
                case "Letter":
                    return InputMediaSize.NA_8p5x11LEF;
                case "Legal":
                    return InputMediaSize.NA_8p5x14SEF;
                case "A3":
                    return InputMediaSize.ISO_A3SEF;
                case "A4":
                    return InputMediaSize.ISO_A4LEF;
                case "A4R":
                    return InputMediaSize.ISO_A4SEF;
                case "A5":
                    return InputMediaSize.ISO_A5LEF;
                case "A5R":
                    return InputMediaSize.ISO_A5SEF;
                case "A6":
                    return InputMediaSize.ISO_A6LEF;
                case "A6R":
                    return InputMediaSize.ISO_A6SEF;
                case "B5":
                    return InputMediaSize.ISO_B5LEF;
                case "B6":
                    return InputMediaSize.JIS_B6LEF;
                case "B6R":
                    return InputMediaSize.JIS_B6SEF;
                case "Auto":
                default:
                    return InputMediaSize.AUTO;
            }
        }
    }
}
