/*
 * Chooses an OCR back end for a request and, on the in-house path, runs a TaskManager task to its
 * end and turns its output into scan blocks. Init must run first: it stores the base URL used for
 * the watermark, signature and certificate links, and it prepares the task folders. Execute queues
 * the files and builds TaskSettings through TaskSettingsBuilder. It then blocks until the
 * completion callback fires or an hour passes, and reads the task back by id. TaskSettingsBuilder
 * maps the flow's output, separation, zone and PDF options onto engine settings and fills
 * placeholders from the request's parameters, device, user and flow.
 */
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ocr.Core;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BarcodeType = ZenmeBex.Ocr.Model.BarcodeType;

namespace ZenmeBex.ScanBackend
{
    public class OcrEngineFactory
    {
        /// <summary>
        /// A flow whose output format is not an Abbyy format goes to the ZenmeBex engine. Every
        /// other flow goes to the Abbyy engine.
        /// </summary>
        public static IOcrEngine CreateEngine(OcrRequest request)
        {
            if (!FormatHelper.IsAbbyyOcr(request.Descriptor.Flow.Output.Format))
            {
                return new ZenmeBexOcrEngineFacade(request);
            }

            return new AbbyyOcrEngineFacade(request);
        }
    }

    internal class ZenmeBexOcrEngineFacade : IOcrEngine
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by all instances and set only in Init; while it is null, the generated links
        /// start with "/api/..." and have no base.
        /// </summary>
        private static string _url;

        private OcrRequest _request;

        public ZenmeBexOcrEngineFacade(OcrRequest request)
        {
            _request = request;
        }

        /// <summary>
        /// Returns one block per result file when the task ends Completed, and an empty list for
        /// any other status.
        /// </summary>
        public IList<ScanBlock> Execute()
        {
            var task = TaskManager.Instance.CreateTask();
            foreach (var file in _request.Files)
            {
                task.AddFile(file);
            }

            var settings = new TaskSettingsBuilder(_request, _url).ToTaskSettings();

            // execute the OCR task
            var waitHandle = new AutoResetEvent(false);
            // The callback only signals the event; status and result are read on this thread after
            // the wait.
            TaskManager.Instance.ExecuteTask(task.Id, settings, t =>
            {
                _log.Info("OCR task is done..");

                waitHandle.Set();

                return Task.CompletedTask;
            });

            // wait for done..
            if (!waitHandle.WaitOne(TimeSpan.FromMinutes(1 * 60)))
            {
                // A timeout only logs; execution continues and reads whatever status the task has,
                // so anything not Completed yields the empty list.
                _log.Warn("Timeout (5m) during waiting for OCR...");
            }

            IList<ScanBlock> result = null;

            // Re-read by id so that status and result come from what TaskManager holds after the
            // run.
            task = TaskManager.Instance.GetTaskOrNull(task.Id);
            if (task.Status != Status.Completed)
            {
                _log.Error("Something went wrong.. {0}: {1}", task.Status, string.Join(", ", task.Errors));
                result = new List<ScanBlock>();
            }
            else
            {
                result = ParseOcrTaskToScanBlocks(task);
            }
            // Housekeeping runs on every call and drops tasks older than two hours in UTC, e.g. at
            // 14:00 UTC anything before 12:00 UTC.
            TaskManager.Instance.DeleteOldTasks(DateTime.UtcNow.AddHours(-2));

            return result;
        }

        /// <summary>
        /// Each block's metadata starts as a copy of the request parameters, so the additions below
        /// leave the descriptor's dictionary untouched.
        /// </summary>
        private IList<ScanBlock> ParseOcrTaskToScanBlocks(TaskMetadata task)
        {
            var result = new List<ScanBlock>();

            foreach (var resultFile in task.Result.ResultFiles)
            {
                _log.Debug("Result file: {0}", resultFile.Path);

                var scanBlock = new ScanBlock(resultFile.Path, _request.Filename);
                scanBlock.Metadata = new Dictionary<string, string>(_request.Descriptor.Parameters);

                if (resultFile.Zones != null)
                {
                    foreach (var zone in resultFile.Zones)
                    {
                        foreach (var value in zone.Value)
                        {
                            scanBlock.AddMetadata(zone.Key, value);
                        }

                        // A zone is Ok only when metadata then holds a non-empty value under its
                        // key; a zone with no values is still Ok if a request parameter has the
                        // same key.
                        var result2 = scanBlock.Metadata.TryGetValue(zone.Key, out var zoneValue) ? zoneValue : null;
                        scanBlock.Report.AddZoneReport(zone.Key, string.IsNullOrEmpty(result2) ? ReportStatus.Failed : ReportStatus.Ok, result2);
                    }
                }

                // add number of pages
                scanBlock.AddMetadata("number_of_pages", resultFile.Pages.ToString());

                // add page count
                scanBlock.Report.Pages = resultFile.Pages;

                if (resultFile.Barcodes != null)
                {
                    foreach (var barcode in resultFile.Barcodes)
                    {
                        scanBlock.AddBarcode(barcode.Text, barcode.Type.ToZenmeBex());
                    }
                }

                // The name is built in order: request filename, then the first barcode's value
                // through BarcodeString, then metadata substitution through DynamicString, then
                // the format's extension, e.g. a result of "scan" with extension x gives "scan.x".
                string fullFilename = _request.Filename;
                if (scanBlock.HasBarcodes())
                {
                    var barcode = scanBlock.Barcodes.First();
                    fullFilename = new BarcodeString(fullFilename, barcode.Value, _request.ParameterRepository).ToString();
                }
                if (scanBlock.Metadata.Count > 0)
                {
                    fullFilename = new DynamicString(fullFilename, scanBlock.Metadata).ToString();
                }

                scanBlock.Filename = $"{fullFilename}.{FileUtils.FileExtension(_request.Descriptor.Flow.Output.Format)}";
                // OriginalFilename receives the generated name, not the request filename.
                scanBlock.OriginalFilename = scanBlock.Filename;

                result.Add(scanBlock);
            }

            return result;
        }

        /// <summary>
        /// Must run before any Execute: it sets the static URL, applies the GdPicture licence and
        /// creates the TaskManager with data and tasks folders under appData and the given task
        /// limit.
        /// </summary>
        internal static void Init(int maxTasks, string url, string appData)
        {
            _url = url;

            LicenceHelper.SetGdPictureLicence("YOUR-GDPICTURE-LICENSE-KEY");

            string dataFolder = Path.Combine(appData, "data"); // Zenmebex/data
            string tasksFolder = Path.Combine(appData, "tasks"); // Zenmebex/tasks

            TaskManager.Initialize(dataFolder, tasksFolder, maxTasks);
        }
    }

    /// <summary>
    /// Turns one request into TaskSettings; the PDF step writes into the flow's own PdfSettings
    /// object.
    /// </summary>
    public class TaskSettingsBuilder
    {
        private OcrRequest _request;
        private string _url;

        private Descriptor Desc { get { return _request.Descriptor; } }
        private ScanFlow Flow { get { return _request.Descriptor.Flow; } }
        private OutputSettings Output { get { return Flow.Output; } }

        public TaskSettingsBuilder(OcrRequest request, string url)
        {
            _request = request;
            _url = url;
        }

        public TaskSettings ToTaskSettings()
        {
            // Barcode extraction is on only for OneDocumentBarcode separation, and any OCR mode
            // other than Speed selects the Best model.
            return new TaskSettings()
            {
                ExtractBarcodes = Flow.Separation().Separation == SeparateMode.OneDocumentBarcode,
                BarcodeSettings = ToTesseractBarcodeSettings(),
                OcrLanguage = ToTesseractLanguages(),
                OutputFormat = Output.Format.ToTesseract(),
                Separation = Flow.Separation().ToTesseract(),
                InputEnhancement = Flow.Enhancements().ToTesseract(),
                PdfSettings = ToTesseractPdfSettings(),
                ZoneSettings = ToTesseractZones(),
                OcrModel = Output.OcrMode == OcrModes.Speed ? OcrModel.Fast : OcrModel.Best,
            };
        }

        private List<ZoneSettings> ToTesseractZones()
        {
            var zones = new List<ZoneSettings>();
            // ZonesJson must be an object with a Zones array; Fixed zones are dropped, so a list
            // of only Fixed zones gives an empty result.
            var zoneConfigs = JsonConvert.DeserializeObject<List<OcrZone>>(JObject.Parse(Flow.ZonesJson).GetValue("Zones").ToString()).Where(z => z.Type != OcrZoneType.Fixed);
            foreach (var zoneConfig in zoneConfigs)
            {
                zones.Add(zoneConfig.ToZoneSettings());
            }

            return zones;
        }

        private BarcodeSettings ToTesseractBarcodeSettings()
        {
            // A barcode type with no engine mapping gives null settings; otherwise exactly one
            // type is set, with the flow's separation regex.
            var barcodeType = Flow.Separation().Barcode.ToTesseract();
            if (!barcodeType.HasValue)
            {
                return null;
            }
            var settings = new BarcodeSettings();
            settings.Types = new BarcodeType[] { barcodeType.Value };
            settings.Regex = Flow.Separation().RegEx;

            return settings;
        }

        private PdfSettings ToTesseractPdfSettings()
        {
            // PDF/A-1a and PDF/A-1b use JPEG for grey and colour images, and every other type uses
            // Flate; bitonal images always use CCITT4.
            bool usePdfArchive = Output.PdfaType == PdfaType.PdfA1A || Output.PdfaType == PdfaType.PdfA1B;

            PdfSettings pdfSettings = null;
            // Non-PDF formats return null.
            if (Output.Format.IsPdf())
            {
                // This is the flow's settings object itself, so every assignment below also
                // changes Output.PdfSettings.
                pdfSettings = Output.PdfSettings;
                pdfSettings.Format = Output.PdfaType.ToTesseract();

                pdfSettings.CompressionSettings = new PdfCompressionSettings
                {
                    EnableColorDetection = true,
                    OptimizeFonts = true,
                    PackDocument = true,
                    StandardSettings = new StandardSettings
                    {
                        ImageQuality = 100,
                        ImageEncoding = usePdfArchive ? ImageEncoding.Jpeg : ImageEncoding.Flate,
                        ImageEncodingColor = usePdfArchive ? ImageEncoding.Jpeg : ImageEncoding.Flate,
                        ImageEncodingBitonal = ImageEncoding.CCITT4,
                    },
                };

                // OdPdfC adds mixed raster compression with a background resolution of 150, and
                // the PDF reducer.
                if (Output.Format == Format.OdPdfC)
                {
                    pdfSettings.CompressionSettings.EnableMrc = true;
                    pdfSettings.CompressionSettings.MrcSettings = new MrcSettings
                    {
                        PreserveSmoothing = true,
                        BackgroundResolution = 150,
                    };

                    pdfSettings.CompressionSettings.UsePdfReducer = true;
                    pdfSettings.CompressionSettings.PdfReducerSettings = new PdfReducerSettings();
                }

                // inject metadata
                var metadata = new Dictionary<string, string>();
                // The flow metadata is read before pdfSettings.Metadata is replaced below; because
                // both names point to the same object, reading it afterwards would see the new
                // dictionary. Empty values are skipped and placeholders are filled.
                if (Output.PdfMetadataEnabled)
                {
                    foreach (var item in Output.PdfSettings.Metadata)
                    {
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            metadata[item.Key] = InjectParameters(item.Value);
                        }
                    }
                }

                // use all metadata params
                foreach (var kv in _request.Descriptor.Parameters)
                {
                    // Request parameters fill only keys that flow metadata left free, and only
                    // when the flow declares that key with a type other than
                    // ZenmeBexServerOcrData, e.g. "dept"="A" is added unless flow metadata already
                    // set "dept".
                    if (!metadata.ContainsKey(kv.Key))
                    {
                        if (Flow.Parameters.Any(e => e.Parameter.Key == kv.Key && e.Parameter.Type != ScanParameterType.ZenmeBexServerOcrData))
                        {
                            metadata[kv.Key] = kv.Value;
                        }
                    }
                }

                pdfSettings.Metadata = metadata;

                // The stored password can hold placeholders, which are filled per request.
                if (Output.PdfEncryptionEnabled)
                {
                    pdfSettings.Password = InjectParameters(pdfSettings.Password);
                }

                if (Output.PdfWatermarkEnabled)
                {
                    // The image is passed as a URL built from the base URL and flow id, and the
                    // watermark is limited to the first page.
                    if (!string.IsNullOrEmpty(Output.PdfWatermarkImageFile))
                    {
                        pdfSettings.WatermarkSettings.WatermarkImage = $"{_url}/api/file/watermark/{Flow.Id}";
                    }

                    pdfSettings.WatermarkSettings.WatermarkText = InjectParameters(pdfSettings.WatermarkSettings.WatermarkText);
                    pdfSettings.WatermarkSettings.Pages = ZenmeBex.Ocr.Model.SettingsPages.First;
                }
                else
                {
                    // A disabled watermark sends no watermark settings to the engine.
                    pdfSettings.WatermarkSettings = null;
                }

                if (Output.PdfSignatureEnabled)
                {
                    pdfSettings.SignatureSettings.Reason = InjectParameters(pdfSettings.SignatureSettings.Reason);
                    pdfSettings.SignatureSettings.Location = InjectParameters(pdfSettings.SignatureSettings.Location);
                    pdfSettings.SignatureSettings.Contact = InjectParameters(pdfSettings.SignatureSettings.Contact);

                    if (!string.IsNullOrEmpty(Output.PdfSignatureImageFile))
                    {
                        pdfSettings.SignatureSettings.SignatureImage = $"{_url}/api/file/signature/{Flow.Id}";
                    }

                    if (Output.PdfSignatureEnabled)
                    {
                        // A user-specific certificate is linked by user id; if no password is set,
                        // it comes from the user's first UserCertificate credential, whose Value
                        // is JSON with a Password field. Otherwise a flow certificate is linked
                        // only when one is configured.
                        if (Output.PdfSignatureUserSpecific)
                        {
                            pdfSettings.SignatureSettings.Certificate = $"{_url}/api/file/usercertificate/{_request.Descriptor.User.Id}";
                            if (string.IsNullOrEmpty(pdfSettings.SignatureSettings.CertificatePassword))
                            {
                                var userCertificate = _request.Descriptor.User.Credentials.FirstOrDefault(e => e.Type == CredentialType.UserCertificate);
                                if (userCertificate != null)
                                {
                                    pdfSettings.SignatureSettings.CertificatePassword = JsonConvert.DeserializeObject<UserCertificate>(userCertificate.Value).Password;
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(Output.PdfSignatureCertificateFile))
                        {
                            pdfSettings.SignatureSettings.Certificate = $"{_url}/api/file/flowcertificate/{Flow.Id}";
                        }
                    }
                }
                else
                {
                    // A disabled signature sends no signature settings.
                    pdfSettings.SignatureSettings = null;
                }

                // Only non-zone redactions get placeholders filled in TargetExpression.
                foreach (var block in pdfSettings.RedactionSettings.Where(r => r.RedactionType != RedactionType.Zone))
                {
                    block.TargetExpression = InjectParameters(block.TargetExpression);
                }
            }

            return pdfSettings;
        }

        /// <summary>
        /// Placeholders are filled only when input contains "[": request parameters first, then
        /// device, user, flow and local time; "Invoice", null and empty come back unchanged.
        /// </summary>
        private string InjectParameters(string input)
        {
            if (!string.IsNullOrEmpty(input) && input.IndexOf("[") >= 0)
            {
                return new DynamicString(input, Desc.Parameters).Inject(Desc.Device).Inject(Desc.User).Inject(Flow).InjectDateTime(DateTime.Now).ToString();
            }
            return input;
        }

        /// <summary>
        /// An empty setting gives "eng". Otherwise, each comma-separated name that parses as
        /// OcrLanguages adds its code and unknown names are skipped, so two valid names give "a+b"
        /// and none gives an empty string.
        /// </summary>
        private string ToTesseractLanguages()
        {
            var languages = new List<string>();
            if (string.IsNullOrEmpty(Output.OcrLanguage))
            {
                languages.Add("eng");
            }
            else
            {
                var array = Output.OcrLanguage.Split(',');
                foreach (var item in array)
                {
                    if (Enum.TryParse(item, out OcrLanguages lang))
                    {
                        languages.Add(lang.ToTesseract());
                    }
                }
            }

            return string.Join("+", languages);
        }
    }
}
