/*
 * Builds HP OXPd scan tickets from a scan flow and its key/value settings. The constructor fetches
 * one capability profile from the scan proxy, version 1 or version 2, and Create or Create2 then
 * reads that profile, so an instance must be used with the Create method that matches the flag it
 * was built with. Each Create starts from the proxy's default options and fills in the callback,
 * the upload destination and the metadata. It then maps each setting to the nearest value the
 * profile supports and logs a warning for every substitution. Finally it derives file options from
 * the chosen file type and color mode and has the proxy validate the ticket.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using OXPd.Service.Scan;
using OXPd.Common;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using OXPd.Helpers;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Helpers.HewlettPackard {

    public class HPScanTicket {
        #region Fields

        /// <summary>
        /// The proxy supplies the profile, the default basic and file options, and ticket
        /// validation.
        /// </summary>
        private IScanProxy _proxy;
        /// <summary>
        /// Version 1 capability profile, set only when the constructor gets useVersion2 false;
        /// Create and ParseSize read it.
        /// </summary>
        private BasicOptionsProfile _profile;
        /// <summary>
        /// Version 2 capability profile, set only when useVersion2 is true; Create2 and ParseSize2
        /// read it.
        /// </summary>
        private BasicOptionsProfile2 _profile2;
        private Logger _log = LogManager.GetCurrentClassLogger();

        #endregion Fields

        /// <summary>
        /// Only one profile is requested, in manual transmission mode to match the tickets built
        /// later, and the other profile field stays null.
        /// </summary>
        public HPScanTicket(IScanProxy proxy, bool useVersion2) {
            _proxy = proxy;
            if (useVersion2) {
                _profile2 = _proxy.GetBasicOptionsProfile2(TransmissionMode.manual);
            } else {
                _profile = _proxy.GetBasicOptionsProfile(TransmissionMode.manual);
            }
        }

        /// <summary>
        /// Upload target: this server's IIS binding for the device IP, using the SSL binding when
        /// the device prefers SSL, plus /mfp/UploadHp. Retries are off (0 consecutive retries),
        /// with connection timeout 60 and response timeout 300.
        /// </summary>
        private WebResourceWithTimeoutAndRetry CreateDestination(Device device) {
            var binding = device.PreferSsl ? IISHelper.GetSslBinding(device.Ip) : IISHelper.GetBinding(device.Ip);

            return new WebResourceWithTimeoutAndRetry() {
                binding = Binding.none,
                maxConsecutiveRetries = 0,
                retryInterval = 1,
                uri = binding.ToUrl(false) + "/mfp/UploadHp",
                connectionTimeout = 60,
                responseTimeout = 300,
            };
        }

        private Metadata CreateMetadata(Device device, User user, ScanFlow flow, string parameterFile) {
            // Doubled braces give literal braces, so device 5, user 7, flow 3 and parameter file
            // p.xml produce {"deviceID": "5", "userID": "7", "flowID": "3", "parameterFile":
            // "p.xml"}.
            var formatStr = $"{{\"deviceID\": \"{device.Id}\", \"userID\": \"{user.Id}\", \"flowID\": \"{flow.Id}\", \"parameterFile\": \"{parameterFile}\"}}";

            // Metadata files get the base name odMetadata and extension .hp, and multiple file
            // names are separated by a semicolon.
            return new Metadata() {
                fileListDelimiter = ";",
                fileNameBase = "odMetadata",
                fileNameExtension = ".hp",
                formatString = formatStr,
            };
        }

        /// <summary>
        /// Every profile check here reads _profile, so this needs an instance built with
        /// useVersion2 false.
        /// </summary>
        public ScanTicket Create(Device device, User user, ScanFlow flow, IList<Setting> settings, string parameterFile) {
            var ticket = new ScanTicket();
            ticket.scanFileNameBase = "od";
            ticket.callback = CreateCallback(device);
            ticket.destination = CreateDestination(device);
            ticket.metadata = CreateMetadata(device, user, flow, parameterFile);

            ticket.transmissionMode = TransmissionMode.manual;

            // The device defaults form the base, so any option not set below keeps the proxy's
            // default for manual mode.
            ticket.basicOptions = _proxy.GetDefaultBasicOptions(ticket.transmissionMode);

            // An option is overridden only when the profile lists more than one choice; with zero
            // or one the default stays.
            if (_profile.blankImageRemovalModes.Length > 1) {
                ticket.basicOptions.blankImageRemovalMode = ParseBlankPageRemoval(flow);
            }

            // The file type is resolved before the color mode because ParseColor checks the color
            // mode against this file type in the same profile table.
            ticket.basicOptions.fileType = ParseFormat(flow.Output.Format, _profile.fileTypesByColorModes);
            ticket.basicOptions.colorMode = ParseColor(settings, ticket.basicOptions.fileType, _profile.fileTypesByColorModes);

            if (_profile.jobAssemblyModes.Length > 1) {
                ticket.basicOptions.jobAssemblyMode = IsSeparateScan(settings) ? JobAssemblyMode.seperateDocuments : JobAssemblyMode.singleDocument;
            }

            // The media source is the duplex feeder whatever the settings or profile say.
            ticket.basicOptions.mediaSource = MediaSource.adfDuplex;

            if (_profile.mediaOrientations.Length > 1) {
                ticket.basicOptions.mediaOrientation = ParseOrientation(settings);
            }

            // The size is set without a profile length check because ParseSize does its own
            // fallback against the supported media sizes.
            ticket.basicOptions.mediaSize = ParseSize(settings);

            if (_profile.plexModes.Length > 1) {
                ticket.basicOptions.plexMode = ParseSides(settings);
            }

            // Preview and the progress dialog are turned off, so the device shows neither for this
            // job.
            ticket.basicOptions.previewMode = PreviewMode.none;
            ticket.basicOptions.progressDialogMode = ProgressDialogMode.none;
            ticket.basicOptions.resolution = ParseResolution(settings, _profile.resolutions);

            // The default file options depend on the final file type and color mode, so this call
            // must come after both are set.
            ticket.fileOptions = _proxy.GetDefaultFileOptions(ticket.basicOptions.fileType, ticket.basicOptions.colorMode);

            // A failed validation is only logged; the ticket is still returned as built.
            var validation = _proxy.ValidateScanTicket(ticket);
            if (!validation.isScanTicketValid) {
                _log.Warn("Invalid scan ticket: {0}", validation);
            }

            return ticket;
        }

        /// <summary>
        /// Builds the job callback, pointing at /hpScan over an HTTP binding with connection
        /// timeout 5 and response timeout 60.
        /// </summary>
        private WebResourceWithTimeout CreateCallback(Device device) {
            var binding = device.PreferSsl ? IISHelper.GetSslBinding(device.Ip) : IISHelper.GetBinding(device.Ip);

            // Any vendor other than HewlettPackard gets a null callback; the binding above is
            // resolved before this check.
            if (device.Vendor != Vendors.HewlettPackard)
                return null;

            return new WebResourceWithTimeout() {
                binding = Binding.http,
                uri = binding.ToUrl(false) + "/hpScan",
                connectionTimeout = 5,
                responseTimeout = 60
            };
        }

        /// <summary>
        /// Version 2 counterpart of Create with the same steps, using _profile2,
        /// GetDefaultBasicOptions2, ParseSize2 and ValidateScanTicket2; it needs an instance built
        /// with useVersion2 true.
        /// </summary>
        public ScanTicket2 Create2(Device device, User user, ScanFlow flow, IList<Setting> settings, string parameterFile) {
            var ticket = new ScanTicket2();
            ticket.scanFileNameBase = "od";
            ticket.callback = CreateCallback(device);
            ticket.destination = CreateDestination(device);
            ticket.metadata = CreateMetadata(device, user, flow, parameterFile);

            ticket.transmissionMode = TransmissionMode.manual;

            ticket.basicOptions = _proxy.GetDefaultBasicOptions2(ticket.transmissionMode);

            if (_profile2.blankImageRemovalModes.Length > 1) {
                ticket.basicOptions.blankImageRemovalMode = ParseBlankPageRemoval(flow);
            }

            ticket.basicOptions.fileType = ParseFormat(flow.Output.Format, _profile2.fileTypesByColorModes);
            ticket.basicOptions.colorMode = ParseColor(settings, ticket.basicOptions.fileType, _profile2.fileTypesByColorModes);

            if (_profile2.jobAssemblyModes.Length > 1) {
                ticket.basicOptions.jobAssemblyMode = IsSeparateScan(settings) ? JobAssemblyMode.seperateDocuments : JobAssemblyMode.singleDocument;
            }

            ticket.basicOptions.mediaSource = MediaSource.adfDuplex;

            if (_profile2.mediaOrientations.Length > 1) {
                ticket.basicOptions.mediaOrientation = ParseOrientation(settings);
            }

            // ParseSize2 maps to MediaSize2, where autoDetect serves as both the default and the
            // preferred fallback.
            ticket.basicOptions.mediaSize = ParseSize2(settings);

            if (_profile2.plexModes.Length > 1) {
                ticket.basicOptions.plexMode = ParseSides(settings);
            }

            ticket.basicOptions.previewMode = PreviewMode.none;
            ticket.basicOptions.progressDialogMode = ProgressDialogMode.none;
            ticket.basicOptions.resolution = ParseResolution(settings, _profile2.resolutions);

            ticket.fileOptions = _proxy.GetDefaultFileOptions(ticket.basicOptions.fileType, ticket.basicOptions.colorMode);

            var validation = _proxy.ValidateScanTicket2(ticket);
            if (!validation.isScanTicketValid) {
                _log.Warn("Invalid scan ticket: {0}", validation);
            }

            return ticket;
        }

        /// <summary>
        /// Returns true only when the SeparateScan setting parses as a boolean true, such as "True"
        /// or "true". Missing, empty or unparsable values give false, because TryParse leaves
        /// result false when it fails.
        /// </summary>
        private static bool IsSeparateScan(IEnumerable<Setting> settings) {
            var value = _SettingValue(settings, ScanFlow.SeparateScan);
            var result = false;

            // Guards against a stored setting whose Value is null, so TryParse always receives a
            // string.
            if (value == null) {
                value = string.Empty;
            }

            bool.TryParse(value, out result);

            return result;
        }

        /// <summary>
        /// Returns the value of the first setting whose key matches exactly, so with duplicate keys
        /// the first one wins; a missing key gives an empty string.
        /// </summary>
        private static string _SettingValue(IEnumerable<Setting> settings, string key)
        {
            var result = settings.FirstOrDefault(e => e.Key == key);

            return result == null ? string.Empty : result.Value;
        }

        /// <summary>
        /// Blank page removal is enabled only when the flow is not in Separate mode and its
        /// enhancements ask for blank pages to be removed.
        /// </summary>
        private BlankImageRemovalMode ParseBlankPageRemoval(ScanFlow flow) {

            if (flow.Separation().Separation != SeparateMode.Separate
                && flow.Enhancements().RemoveBlankPages == ZenmeBex.Contracts.Enums.RemoveBlankPagesType.Yes) {
                return BlankImageRemovalMode.enabled;
            } else {
                return BlankImageRemovalMode.disabled;
            }
        }

        /// <summary>
        /// Tries to find the specified resolution in the profile. This is necessary because many devices do not support all kinds of resolutions.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="resolutions"></param>
        /// <returns></returns>
        private Resolution ParseResolution(IEnumerable<Setting> settings, Resolution[] resolutions) {
            // Maps the Resolution setting string to an enum value, then checks it against the
            // device's list.
            var opt = _SettingValue(settings, ScanFlow.Resolution);
            var result = resolutions.First();

            switch (opt) {
                case "72":
                    result = Resolution.resolution72dpi;
                    break;

                case "100":
                    result = Resolution.resolution100dpi;
                    break;

                case "200":
                    result = Resolution.resolution200dpi;
                    break;

                case "300":
                    result = Resolution.resolution300dpi;
                    break;

                case "400":
                    result = Resolution.resolution400dpi;
                    break;

                case "600":
                    result = Resolution.resolution600dpi;
                    break;

                // A missing or unrecognized value, including the empty string from a missing key,
                // requests 300 dpi before the support check.
                default:
                    result = Resolution.resolution300dpi;
                    break;
            }

            // If the device lacks the mapped resolution, the list is sorted and the smallest
            // supported value at or above the request is chosen, or the largest if the request
            // exceeds them all. Example: 400 with 200, 300, 600 supported moves i past 200 and 300
            // to 600; 600 with 200, 300 supported gives 300. Comparisons use the enum's underlying
            // values.
            if (!resolutions.Contains(result)) {
                resolutions = resolutions.OrderBy(e => e).ToArray();

                var res = result;

                if (result < resolutions.Max()) {
                    var i = 0;
                    while (i < resolutions.Length && result > resolutions[i]) {
                        i++;
                    }

                    result = resolutions[i];
                } else {
                    result = resolutions.Max();
                }

                _log.Warn("Unable to use selected resolution {0}. Using: {1}", res, result);
            }

            return result;
        }

        /// <summary>
        /// Parses the sides to be scanned
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private PlexMode ParseSides(IEnumerable<Setting> settings) {
            var opt = _SettingValue(settings, ScanFlow.Sides);

            // Only "duplex" selects duplexLeftRight; every other value, including a missing
            // setting, gives simplex.
            switch (opt) {
                case "simplex":
                    return PlexMode.simplex;

                case "duplex":
                    return PlexMode.duplexLeftRight;

                default:
                    return PlexMode.simplex;
            }
        }

        /// <summary>
        /// return the specified color mode in the profile. This is necessary because many devices do not support all kinds of colors.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="filetype"></param>
        /// <param name="fileTypes"></param>
        /// <returns></returns>
        private ColorMode ParseColor(IEnumerable<Setting> settings, FileType filetype, FileTypesByColorMode[] fileTypes) {
            var opt = _SettingValue(settings, ScanFlow.Color);
            var result = ColorMode.autoDetect;

            // Setting strings are matched exactly and case-sensitively; unknown or missing values
            // request autoDetect.
            switch (opt) {
                case "auto":
                    result = ColorMode.autoDetect;
                    break;

                case "one":
                    result = ColorMode.blackAndWhiteBinary;
                    break;

                case "bw":
                    result = ColorMode.grayScale;
                    break;

                case "full":
                    result = ColorMode.fullColor;
                    break;

                default:
                    result = ColorMode.autoDetect;
                    break;
            }

            //check if the requested file type is supported
            var ft = fileTypes.FirstOrDefault(e => e.colorMode == result);

            // A color mode is usable only if the profile has an entry for it and that entry lists
            // the chosen file type.
            if (ft == null || !ft.fileTypes.Contains(filetype)) {
                var rslt = result;

                // Binary black and white falls back to gray scale when gray scale supports the
                // file type. Otherwise the highest-valued color mode that lists the file type is
                // used, and Max throws if no mode lists it.
                if (result == ColorMode.blackAndWhiteBinary && fileTypes.Any(e => e.colorMode == ColorMode.grayScale && e.fileTypes.Contains(filetype))) {
                    result = ColorMode.grayScale;
                } else {
                    result = fileTypes.Where(e => e.fileTypes.Contains(filetype)).Max(e => e.colorMode);
                }

                _log.Warn("Unable to use selected color mode {0}. Using: {1}", rslt, result);
            }

            return result;
        }

        /// <summary>
        /// Tries to find the specified file type in the profile. This is necessary because many devices do not support all kinds of file types
        /// </summary>
        /// <param name="format"></param>
        /// <param name="fileTypes"></param>
        /// <returns></returns>
        private FileType ParseFormat(Format format, FileTypesByColorMode[] fileTypes) {
            var result = FileType.PDF;

            // Any output format other than PDF, TIFF or JPEG requests TIFF.
            switch (format) {
                case Format.PDF:
                    result = FileType.PDF;
                    break;

                case Format.TIFF:
                    result = FileType.TIFF;
                    break;

                case Format.JPEG:
                    result = FileType.JPG;
                    break;

                default:
                    result = FileType.TIFF;
                    break;
            }

            // Flattens the file types listed under every color mode, ignoring which mode offers
            // them.
            var types = fileTypes.SelectMany(e => e.fileTypes);

            // An unsupported type falls back to JPG if it is listed, otherwise to the first listed
            // type; First throws when the profile lists none.
            if (!types.Contains(result)) {
                var fmt = result;

                if (types.Contains(FileType.JPG)) {
                    result = FileType.JPG;
                } else {
                    result = types.First();
                }

                _log.Warn("Unable to use selected file type {0}. Using: {1}", fmt, result);
            }

            return result;
        }

        private MediaSize ParseSize(IEnumerable<Setting> settings)
        {
            var size = _SettingValue(settings, ScanFlow.Size);
            var result = MediaSize.ISOA4;

            // Auto and any unrecognized value become ISOA4 and log a warning; the other strings
            // map to fixed MediaSize values.
            switch (size) {
                case "Auto":
                    result = MediaSize.ISOA4;
                    _log.Warn("This device doesn't support Auto media size detection. Using A4.");
                    break;

                case "Letter":
                    result = MediaSize.NorthAmericanLetter;
                    break;

                case "Legal":
                    result = MediaSize.NorthAmericanLegal;
                    break;

                case "A3":
                    result = MediaSize.ISOA3;
                    break;

                case "A4":
                    result = MediaSize.ISOA4;
                    break;

                case "A4R":
                    result = MediaSize.ISOA4Rotated;
                    break;

                case "A5":
                    result = MediaSize.ISOA5;
                    break;

                case "A5R":
                    result = MediaSize.ISOA5;
                    break;

                case "A6":
                    result = MediaSize.ISOA5;
                    break;

                case "A6R":
                    result = MediaSize.ISOA5;
                    break;

                case "B5":
                    result = MediaSize.ISOB5;
                    break;

                case "B6":
                    result = MediaSize.ISOB6;
                    break;

                case "B6R":
                    result = MediaSize.ISOB6;
                    break;

                default:
                    result = MediaSize.ISOA4;
                    _log.Warn("This device doesn't support Auto media size detection. Using A4.");
                    break;
            }

            // Reads _profile directly, so it works only on a version 1 instance. An unsupported
            // size becomes ISOA4 if listed, otherwise the profile's first size.
            if (!_profile.mediaSizes.Contains(result)) {
                var oldResult = result;

                result = _profile.mediaSizes.Contains(MediaSize.ISOA4) ? MediaSize.ISOA4 : _profile.mediaSizes.First();

                _log.Warn("Unable to use selected media size {0}. Using: {1}", oldResult, result);
            }

            return result;
        }

        private MediaSize2 ParseSize2(IEnumerable<Setting> settings)
        {
            var size = _SettingValue(settings, ScanFlow.Size);
            var result = MediaSize2.autoDetect;

            // Auto and unrecognized values both request autoDetect; the other strings map to fixed
            // MediaSize2 values.
            switch (size) {
                case "Auto":
                    result = MediaSize2.autoDetect;
                    break;

                case "Letter":
                    result = MediaSize2.na_letter_8_5x11in;
                    break;

                case "Legal":
                    result = MediaSize2.na_legal_8_5x14in;
                    break;

                case "A3":
                    result = MediaSize2.iso_a3_297x420mm;
                    break;

                case "A4":
                    result = MediaSize2.iso_a4_210x297mm;
                    break;

                case "A4R":
                    result = MediaSize2.iso_a4_210x297mm_rotated;
                    break;

                case "A5":
                    result = MediaSize2.iso_a5_148x210mm;
                    break;

                case "A5R":
                    result = MediaSize2.iso_a5_148x210mm;
                    break;

                case "A6":
                    result = MediaSize2.na_index_4x6_4x6in;
                    break;

                case "A6R":
                    result = MediaSize2.na_index_4x6_4x6in;
                    break;

                case "B5":
                    result = MediaSize2.iso_b5_176x250mm;
                    break;

                case "B6":
                    result = MediaSize2.iso_b6_125x176mm;
                    break;

                case "B6R":
                    result = MediaSize2.iso_b6_125x176mm;
                    break;

                default:
                    result = MediaSize2.autoDetect;
                    break;
            }

            // Reads _profile2. An unsupported size falls back to autoDetect if listed, otherwise
            // to the profile's first size.
            if (!_profile2.mediaSizes.Contains(result)) {
                var oldResult = result;

                result = _profile2.mediaSizes.Contains(MediaSize2.autoDetect) ? MediaSize2.autoDetect : _profile2.mediaSizes.First();

                _log.Warn("Unable to use selected media size {0}. Using: {1}", oldResult, result);
            }

            return result;
        }

        private static MediaOrientation ParseOrientation(IEnumerable<Setting> settings)
        {
            // Orientation is derived from the Size setting, not from a separate orientation
            // setting.
            var size = _SettingValue(settings, ScanFlow.Size);

            // Any size ending in R, such as A4R, gives landscape; everything else, including the
            // empty string for a missing setting, gives portrait.
            if (!size.EndsWith("R")) {
                return MediaOrientation.portrait;
            }

            return MediaOrientation.landscape;
        }
    }
}
