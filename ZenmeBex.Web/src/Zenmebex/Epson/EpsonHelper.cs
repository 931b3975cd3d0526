/*
 * Translates ZenmeBex scan settings and FTP configuration into the Epson scan-to-folder request
 * types. Each private parser is a switch over setting strings, and unrecognized or null values get
 * a fixed default rather than an error. ParseSettings combines these parsers into ScanParameters.
 * ParseFtpSettings builds FolderParameters separately, where protocol and transfer mode are
 * already fixed by that class.
 */
using System;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Epson {
    /// <summary>
    /// Maps ZenmeBex scan and FTP settings to Epson scan to folder parameters.
    /// </summary>
    public static class EpsonHelper {
        /// <summary>
        /// MediaSize drives both document_size and orientation, and the binding direction is always
        /// left.
        /// </summary>
        public static ScanParameters ParseSettings(ScanSettings settings) {
            return new ScanParameters {
                color_mode = ParseColor(settings.Colority),
                resolution = ParseResolution(settings.Resolution),
                document_size = ParseDocumentSize(settings.MediaSize),
                orientation = ParseOrientation(settings.MediaSize),
                two_sided = ParseSides(settings.Sides),
                binding_direction = BindingDirection.left
            };
        }

        /// <summary>
        /// Boolean here has on and off members, so it resolves to a type other than System.Boolean.
        /// Only "duplex" turns two-sided scanning on.
        /// </summary>
        private static Boolean ParseSides(string sides) {
            switch (sides) {
            case "duplex":
                return Boolean.on;
            case "simplex":
            default:
                return Boolean.off;
            }
        }

        /// <summary>
        /// Only the rotated A sizes are landscape: "A4R" gives landscape, while "A4" gives
        /// portrait.
        /// </summary>
        private static Orientation ParseOrientation(string mediaSize) {
            switch (mediaSize) {
            case "A4R":
            case "A5R":
            case "A6R":
                return Orientation.landscape;
            default:
                return Orientation.portrait;
            }
        }

        /// <summary>
        /// Letter, Legal, Auto and any unknown size all fall back to auto size detection.
        /// </summary>
        private static DocumentSize ParseDocumentSize(string mediaSize) {
            switch (mediaSize) {
            case "A3":
                return DocumentSize.iso_a3_297x420mm;
            case "A4":
                return DocumentSize.iso_a4_210x297mm;
            case "A4R":
                return DocumentSize.iso_a4_rotated_297x210mm;
            case "A5":
                return DocumentSize.iso_a5_148x210mm;
            case "A5R":
                return DocumentSize.iso_a5_rotated_210x148mm;
            case "B5":
                return DocumentSize.jis_b5_182x257mm;
            case "Auto":
            case "Letter":
            case "Legal":
            default:
                return DocumentSize.auto_size_detection;
            }
        }

        /// <summary>
        /// "bw" and "one" select monochrome. Every other value, including null, selects color.
        /// </summary>
        private static ColorMode ParseColor(string input) {
            switch (input) {
            case "bw":
            case "one":
                return ColorMode.monochrome;
            case "auto":
            case "full":
            default:
                return ColorMode.color;
            }
        }

        /// <summary>
        /// A number is rounded up to the next supported resolution: 150 gives 200, 250 gives 300,
        /// and 400 gives 600. Negative numbers give 200, and non-numeric or null input also gives
        /// 200.
        /// </summary>
        private static int ParseResolution(string input) {
            int resolution;
            if (int.TryParse(input, out resolution)) {
                if (resolution <= 200) {
                    resolution = 200;
                } else if (resolution <= 300) {
                    resolution = 300;
                } else {
                    resolution = 600;
                }
            } else {
                resolution = 200;
            } 
            return resolution;
        }

        public static FolderParameters ParseFtpSettings(FtpConfig ftp) {
            var folderParams = new FolderParameters {
                destination = ftp.Server.AddProtocol("ftp"),
                ftp_port = ftp.Port ?? 21
            };
            // The password is copied only together with a non-empty login. Otherwise account and
            // password both stay null.
            if (ftp.Credentials != null && !string.IsNullOrEmpty(ftp.Credentials.Login)) {
                folderParams.account = ftp.Credentials.Login;
                folderParams.password = ftp.Credentials.Password;
            }
            return folderParams;
        }
    }
}
