/*
 * Turns the files of one uploaded scan into delivered documents. Run handles device uploads and
 * RunForHotFolder handles hot-folder drops; both first build a Descriptor holding the user,
 * device, flow and parameters. PrepareFilename then fixes the output name and a working directory,
 * and Deliver builds ScanBlocks (with or without OCR) and sends them to the primary destination,
 * to secondary destinations, to a ZenmeBex backup when those fail, and finally to report
 * destinations. Per-scan state lives in instance fields, so an instance must not process two scans
 * at once, and PrepareFilename must run before Deliver. Separated scans gather pages over several
 * runs in a directory named by their separation code, which survives until all pages have arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Converter;
using ZenmeBex.ScanBackend.Deliveries;
using ZenmeBex.ScanBackend.Metadata;
using ZenmeBex.ScanBackend.Reports;

namespace ZenmeBex.ScanBackend
{
    public class ScanProcessor
    {
        private readonly IAuthenticationService authService;
        private readonly IScanFlowRepository flowRepository;
        private readonly IScanParameterRepository parameterRepository;
        private readonly IDeviceRepository deviceRepository;

        private Config Config { get; set; }
        private IScan2ZenmeBexRepository Scan2ZenmeBexRepository { get; set; }
        /// <summary>
        /// Set by Run or RunForHotFolder before any other step; every later step reads the user,
        /// device, flow and parameters from it.
        /// </summary>
        private Descriptor _descriptor;
        private DirectoryInfo _inputDirectory;
        /// <summary>
        /// Base output name without extension: the flow's Filename template after expansion, or
        /// "output" when the template is empty.
        /// </summary>
        private string _filename;
        /// <summary>
        /// Working directory for copies and reports. It is a random directory for normal scans and
        /// the separation-code directory for separated ones. It is set to null while a separated
        /// scan is incomplete so that ClearTemporaryFiles keeps it.
        /// </summary>
        private string _temporaryPath;
        /// <summary>
        /// In a root directory only the files listed in _files are deleted afterwards; otherwise
        /// the whole input directory is removed.
        /// </summary>
        private bool _inRoot;
        /// <summary>
        /// Full paths of the files forming the current scan; replaced by the collected pages when a
        /// separated scan completes.
        /// </summary>
        private IList<string> _files;
        private string Path { get; set; }        
        private ClusterNode CurrentNode { get; set; }
        private Logger Log = LogManager.GetCurrentClassLogger();

        public ScanProcessor(Config config, string path, IAuthenticationService authService, IScanFlowRepository flowRepo, IScanParameterRepository parRepo, IDeviceRepository deviceRepo, IScan2ZenmeBexRepository scan2odRepo, ClusterNode node)
        {                
            this.authService = authService;
            this.flowRepository = flowRepo;
            this.parameterRepository = parRepo;
            this.deviceRepository = deviceRepo;
            // The configured Scan2Od directory is used only if it exists on disk; otherwise the
            // path argument is used.
            this.Path = Directory.Exists(config.Scan.Scan2OdDirectory) ? config.Scan.Scan2OdDirectory : path;            
            this.Scan2ZenmeBexRepository = scan2odRepo;
            this.Config = config;
            this.CurrentNode = node;
        }

        /// <summary>
        /// Set by PrepareFilename when the descriptor carries a non-empty separation code;
        /// RunForHotFolder clears it.
        /// </summary>
        private bool _isSeparatedScan;
        private string _separationCode;
        /// <summary>
        /// Once SendReport sets this, DeliverBlock calls DoReportDelivery instead of DoDelivery for
        /// every later delivery on this instance.
        /// </summary>
        private bool _deliverReport;
        /// <summary>
        /// Processes one uploaded descriptor or scan file. Finish passes finish as true to force
        /// delivery of a separated scan once its page count has been reached.
        /// </summary>
        public void Run(string filename, bool finish = false)
        {
            FileInfo info = new FileInfo(filename);
            _inputDirectory = info.Directory;
            // A directory ending in Upload or webdav, or equal to the FTP local path, counts as a
            // root shared by several scans. There, only files sharing this scan's name prefix
            // belong to it.
            _inRoot = info.DirectoryName.EndsWith("Upload") || info.DirectoryName.EndsWith("webdav");
            if (!String.IsNullOrEmpty(Config.Ftp.LocalPath))
            {
                // The match ignores case and trailing backslashes, so C:\ftp\ and c:\FTP are
                // treated as the same directory.
                _inRoot |= string.Compare(_inputDirectory.FullName.TrimEnd('\\'), System.IO.Path.GetFullPath(Config.Ftp.LocalPath).TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase) == 0;
            }

            try
            {
                var vendor = GetVendor(info);
                            
                // Example: in a root, an upload named abc01.kmcf gives the prefix "abc" (GetPrefix
                // drops two characters) and the selector "abc*". Outside a root, every file in the
                // directory belongs to the scan.
                var selector = _inRoot ? String.Format("{0}*", GetPrefix(filename, vendor)) : "*";                        
                _files = _inputDirectory.EnumerateFiles(selector, SearchOption.TopDirectoryOnly).Select(e => e.FullName).ToList();                        

                // When the factory has no parser for the vendor it returns its Empty instance;
                // only an error is logged, and the finally block still removes the files.
                var parser = DescriptorParserFactory.Create(vendor, authService, flowRepository, deviceRepository);
                if (parser != DescriptorParserFactory.Empty)
                {
                    _descriptor = parser.Parse(_files);
                    Log.Debug("Scan belongs to user {0} and was performed on device {1} by flow {2}", _descriptor.User.UserName, _descriptor.Device.Name, _descriptor.Flow.Name);
                    // PrepareFilename decides whether the scan is separated and sets
                    // _temporaryPath, so it must come before the completeness check.
                    PrepareFilename();

                    // A separated scan is delivered only when finish is set or all its pages are
                    // collected; otherwise this run just stores its page.
                    if (!_isSeparatedScan || finish || IsCompleteSeparateScan(_files))
                    {
                        Deliver();
                    }
                    else
                    {
                        Log.Trace("Separate scan {0} is not still completed.", _separationCode);
                    }
                }
                else
                {
                    Log.Error("Cannot parse descriptor file.");
                }
            }
            finally
            {
                // Runs even when parsing or delivery throws. The input files are always removed,
                // and the temp directory survives only if IsCompleteSeparateScan set
                // _temporaryPath to null.
                ClearInputFiles();
                ClearTemporaryFiles();
            }
        }

        /// <summary>
        /// Sends reports to secondary destinations marked DeliverReport. Those with DeliverAlways
        /// always get one; the others get one only when result is false. _deliverReport is set
        /// first so that DeliverBlock switches to DoReportDelivery.
        /// </summary>
        private void SendReport(List<ScanBlock> blocks, bool result)
        {
            _deliverReport = true;
            foreach (var item in _descriptor.Flow.Destinations.Where(e => e.DeliverReport && (e.DeliverAlways || !result)))
            {
                var reports = PrepareReports(item, blocks);
                DeliverSecondary(item, reports);
            }
        }

        /// <summary>
        /// With Overall, one report.&lt;ext&gt; file combines the reports of every block. Otherwise
        /// each block gets its own report, named after the block's file name with the report
        /// format's extension. Files are written under _temporaryPath.
        /// </summary>
        private List<ScanBlock> PrepareReports(SecondaryDestination report, IEnumerable<ScanBlock> blocks)
        {
            var result = new List<ScanBlock>();
            if (report.Overall)
            {
                var overall = new ScanOverallReport(_descriptor);
                foreach (var block in blocks)
                {
                    overall.Reports.Add(block.Report);
                }
                var tmpFilename = string.Format("report.{0}", report.Format.ToExtension());
                var tmpName = System.IO.Path.Combine(_temporaryPath, tmpFilename);
                // The block carries the path returned by the generator, not tmpName.
                tmpName = ReportGeneratorFactory.Create(report.Format, report.CustomFormat, tmpName, overall);
                result.Add(new ScanBlock(tmpName, tmpFilename));
            }
            else
            {
                foreach (var block in blocks)
                {
                    var overall = new ScanOverallReport(_descriptor);
                    overall.Reports.Add(block.Report);
                    var tmpFilename = System.IO.Path.ChangeExtension(block.Filename, report.Format.ToExtension());
                    var tmpName = System.IO.Path.Combine(_temporaryPath, tmpFilename);
                    tmpName = ReportGeneratorFactory.Create(report.Format, report.CustomFormat, tmpName, overall);
                    result.Add(new ScanBlock(tmpName, tmpFilename));
                }
            }
            return result;
        }

        /// <summary>
        /// For the KM and KonicaCz vendors, the last two characters of the name are dropped so that
        /// sibling files of the same scan share the prefix. For example, abc01 gives abc.
        /// </summary>
        private static string GetPrefix(string filename, Vendors vendor)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(filename);
            if ((vendor == Vendors.KM || vendor == Vendors.KonicaCz) && !string.IsNullOrEmpty(name))
            {
                name = name.Substring(0, name.Length - 2);
            }
            return name;
        }

        /// <summary>
        /// Handles a single file dropped into a hot folder. The flow is found by its folder path,
        /// and parameters and the user come from the path segments below that folder. No device
        /// descriptor exists, so an empty Device is used.
        /// </summary>
        public void RunForHotFolder(string flowPath, string filename)
        {
            FileInfo info = new FileInfo(filename);                        
            _inRoot = true;
            _isSeparatedScan = false;
            _files = new List<string> { filename };
            
            try
            {
                // First throws when no hot-folder flow matches the path. The finally block still
                // deletes the file.
                // The flow's folder is the path of its input destination.
                var flow = flowRepository.All(e => e.Input).Where(e => e.Type == FlowType.HotFolder && e.Input != null).ToList()
                    .First(e => Newtonsoft.Json.JsonConvert.DeserializeObject<FolderConfiguration>(e.Input.ConnectionString).Path == flowPath);
                Log.Debug("Scan {0} will be processed by flow {1}", info.Name, flow.Name);
                // A parameter with Order n reads pathParts[n - 1]. For example, with the parts
                // [user1, invoices], Order 2 yields "invoices". A parameter whose Order exceeds
                // the number of parts is only logged.
                var pathParts = FileUtils.SplitPath(info, flowPath);
                
                var parameters = new Dictionary<string, string>();
                var userToSet = User.Empty;
                foreach (var param in flow.ScanParameters)
                {
                    if (pathParts.Length >= param.Order)
                    {
                        var value = pathParts[param.Order - 1];
                        // An editable parameter is taken as a login name. Each editable parameter
                        // overwrites userToSet, so the last one decides, and a failed login leaves
                        // User.Empty.
                        if (param.Editable)
                        {
                            userToSet = authService.Login(new Credential(CredentialType.Login, value)) ?? User.Empty;
                            if (!User.IsNullOrEmpty(userToSet))
                            {
                                Log.Debug("User login {0} was found, scan belongs to {1}.", value, userToSet.UserName);                                
                            }
                        }
                        else
                        {
                            // Non-editable values are keyed by the parameter's DefaultValue;
                            // Dictionary.Add throws if two parameters share that key.
                            parameters.Add(param.DefaultValue, value);
                        }
                    }
                    else
                    {
                        Log.Warn("Cannot parse parameter {0} with index {1} from path {2}.", param.DefaultValue, param.Order, filename);
                    }
                }
                
                _descriptor = new Descriptor
                {
                    Device = new Device(),
                    User = userToSet,
                    Flow = flow,
                    Parameters = parameters
                };
                PrepareFilename();
                Deliver();

            }
            finally
            {
                ClearInputFiles();
                ClearTemporaryFiles();
            }
        }

        /// <summary>
        /// Address of this node put into notification mails, rewritten through
        /// Config.Cluster.LocalDns when that is set.
        /// </summary>
        private string GetServerBinding()
        {
            var ip = CurrentNode.Ip;
            if (!string.IsNullOrEmpty(Config.Cluster.LocalDns))
            {
                ip = StringUtils.ReplaceIp(ip, Config.Cluster.LocalDns);
            }

            return ip;
        }
        
        /// <summary>
        /// OCR runs when the output needs Abbyy processing, or for a separated scan whose format is
        /// not Xml. So a separated scan with any non-Xml output goes through OCR even when
        /// NeedsAbbyy is false.
        /// </summary>
        private static bool NeedsOcr(OutputSettings output, bool separate)
        {
            return (output.NeedsAbbyy()) || (separate && output.Format != Format.Xml);
        }

        /// <summary>
        /// The .end file's text is the expected number of pages. Delivery starts only when that
        /// many files ending in tif sit beside it; int.Parse throws on non-numeric text.
        /// </summary>
        public void Finish(string endFile)
        {
            var count = int.Parse(File.ReadAllText(endFile));
            var info = new FileInfo(endFile);
            if (info.Directory.EnumerateFiles("*tif").Count() == count)
            {
                Log.Trace("Separate scan {0} is finished.", info.Directory);
                Run(endFile, true);
            }
        }
        /// <summary>
        /// Called on each upload of a separated scan. The first upload copies its xst descriptor to
        /// separate.xst, and each upload moves its tif in as the next numbered page. Example: with
        /// 0001.tif and 0002.tif stored, a new page becomes 0003.tif, count is 3, and if .end holds
        /// 3 the result is true.
        /// </summary>
        private bool IsCompleteSeparateScan(IList<string> files)
        {
            var result = false;

            var tempDir = new DirectoryInfo(_temporaryPath);
            var count = tempDir.EnumerateFiles("*tif").Count();
            if (count == 0)
            {
                // First throws when the first upload of a separated scan contains no xst file.
                File.Copy(files.First(e => e.EndsWith("xst", StringComparison.OrdinalIgnoreCase)),
                    System.IO.Path.Combine(_temporaryPath, "separate.xst"), true);
            }

            // The ++count pre-increment makes count the number of pages present after this
            // upload's tif is moved in.
            string tifName = string.Format("{0:0000}.tif", ++count);
            var tif = files.FirstOrDefault(x => x.EndsWith("tif", StringComparison.OrdinalIgnoreCase));
            if (tif != null)
            {
                File.Move(tif, System.IO.Path.Combine(_temporaryPath, tifName));
            }

            // The expected count is read from the .end file in the collecting directory, not from
            // the upload.
            var endFile = System.IO.Path.Combine(_temporaryPath, ".end");
            if (File.Exists(endFile))
            {
                var tifCount = int.Parse(File.ReadAllText(endFile));
                Log.Trace("Separate scan {0}: {1} / {2}", tempDir.Name, count, tifCount);
                result = tifCount == count;
            }

            if (result)
            {
                // The upload's own files are deleted before _files is pointed at the collected
                // pages, because ClearInputFiles deletes whatever _files lists.
                ClearInputFiles();
                _files = tempDir.EnumerateFiles("*").Select(e => e.FullName).ToList();
                Log.Trace("Separate scan {0} is finished.", tempDir.Name);
            }
            else
            {
                // Setting the path to null keeps the collected pages from being removed by
                // ClearTemporaryFiles at the end of Run.
                _temporaryPath = null;
            }

            return result;
        }

        /// <summary>
        /// In a root, deletes only the files in _files; elsewhere, deletes the input directory
        /// recursively. RunForHotFolder sets _inRoot, so only the dropped file is removed.
        /// </summary>
        private void ClearInputFiles()
        {
            if (_inRoot && _files != null)
            {
                foreach (var file in _files)
                {
                    File.Delete(file);
                }
            }
            else if (!_inRoot && Directory.Exists(_inputDirectory.FullName))
            {
                _inputDirectory.Delete(true);
            }
        }

        private void ClearTemporaryFiles()
        {
            if (!String.IsNullOrEmpty(_temporaryPath) && Directory.Exists(_temporaryPath))
            {
                Log.Trace("Removing directory {0}.", _temporaryPath);
                Directory.Delete(_temporaryPath, true);
            }
        }

        /// <summary>
        /// Skipped when the output's metadata type is None. Otherwise adds userLogin and deviceIp
        /// to each block (keeping values already present) and processTime. It then writes a
        /// metadata file that also includes barcodes, storing its path in MetadataPath.
        /// </summary>
        private void PrepareMetadata(IList<ScanBlock> blocks)
        {
            if (_descriptor.Flow.Output.Metadata != MetadataTypes.None)
            {
                var loginCredential = _descriptor.User.Credentials.FirstOrDefault(e => e.Type == CredentialType.Login);
                foreach (var block in blocks)
                {
                    if (loginCredential != null && !block.Metadata.ContainsKey("userLogin"))
                    {
                        block.Metadata.Add("userLogin", loginCredential.Value);
                    }
                    if (_descriptor.Device != null && !block.Metadata.ContainsKey("deviceIp"))
                    {
                        block.Metadata.Add("deviceIp", _descriptor.Device.Ip);
                    }
                    block.Metadata.Add("processTime", DateTime.Now.ToString());
                    block.MetadataPath = MetadataGeneratorFactory.CreateWithBarcodes(_descriptor.Flow.Output, block.FilePath, block.Metadata, block.Barcodes);
                }
            }
        }

        /// <summary>
        /// Chooses the vendor first by file name, then by extension. Any other extension falls back
        /// to the vendor returned at the end.
        /// </summary>
        private Vendors GetVendor(FileInfo info)
        {
            // Epson scans and Lexmark Web descriptors are known by their names.
            if (info.Name.StartsWith("epson", StringComparison.OrdinalIgnoreCase)) return Vendors.Epson;
            if (info.Name.Equals("lexmark.json", StringComparison.OrdinalIgnoreCase)) return Vendors.Lexmark;
            switch (info.Extension.ToLower())
            {
                // .end maps to the same vendor as .xst, so the end file passed by Finish is parsed
                // like a descriptor.
                case ".end":
                case ".xst": return Vendors.Xerox;
                case ".kmcf": return Vendors.KM;
                case ".json": return Vendors.Emcl;
                case ".hp": return Vendors.Hp_Pull;
                case ".kyo": return Vendors.Kyocera;
            }
            return Vendors.Ricoh;
        }

        /// <summary>
        /// Delivers to the primary destination and then to the always-delivered secondaries; result
        /// is true only if all of them succeed. On failure, the other non-report secondaries act as
        /// fallbacks, and if those also fail and the user is known, BackupDelivery runs. Reports
        /// are sent last.
        /// </summary>
        private void Deliver()
        {
            var delivery = ScanDeliveryFactory.Create(_descriptor, Path, Scan2ZenmeBexRepository, CurrentNode, Config);            
            if (_descriptor.Flow.Destination.Type == DestinationTypes.ZenmeBex)
            {
                // For a ZenmeBex destination, each delivery code is mailed to the user together
                // with this node's address.
                delivery.DoOnDelivery += (code) =>
                {
                    ZenmeBexScanNotify.Notify(Config.Mail, _descriptor.User, _descriptor.Flow.Destination.ConnectionString, GetServerBinding(), code);
                };                
            }
            // Example: a non-separated scan whose output needs no Abbyy processing skips OCR, and
            // its files are only copied into blocks.
            var blocks = NeedsOcr(_descriptor.Flow.Output, _isSeparatedScan) ? ProcessOcr(_files) : ProcessWithoutOcr(_files);
            PrepareMetadata(blocks);

            // Flow parameters are expanded here; Deliver expands the result again per block using
            // the block's metadata and barcodes.
            var connectionString = PrepareDynamicString(_descriptor.Flow.Destination.ConnectionString, string.Empty, _descriptor.Parameters,true);
            var result = Deliver(blocks, (ScanDelivery)delivery, _descriptor.Flow.Destination, connectionString);

            result &= DeliverSecondaries(_descriptor.Flow.Destinations.Where(e => !e.DeliverReport && e.DeliverAlways), blocks);            
            var onlySecondary = result;
            if (!result)
            {
                // DeliverSecondaries returns true for an empty set, so with no fallback
                // secondaries onlySecondary becomes true and no backup delivery follows.
                onlySecondary |= DeliverSecondaries(_descriptor.Flow.Destinations.Where(e => !e.DeliverReport && !e.DeliverAlways), blocks);                
            }

            // Backup delivery is only attempted for scans with a known user.
            if (!onlySecondary && !_descriptor.User.Equals(User.Empty))
            {
                BackupDelivery(blocks);
            }

            // Reports receive the combined primary and always-secondary result, so failure-only
            // report destinations fire when any of those failed.
            SendReport(blocks, result);
        }

        /// <summary>
        /// Resets the blocks and delivers them to a ZenmeBex destination. It then mails the
        /// administrator and, if the user has an email credential, the user. Both mails are sent
        /// regardless of the backup's outcome.
        /// </summary>
        private void BackupDelivery(List<ScanBlock> blocks)
        {
            
            // Blocks are reset before every further delivery of the same blocks, as
            // DeliverSecondary also does.
            blocks.ForEach(e => e.Reset());
            Log.Info("Trying to redeliver to ZenmeBex.");
            var delivery = ScanDeliveryFactory.Create(new Destination() { Type = DestinationTypes.ZenmeBex }, _descriptor, Path, Scan2ZenmeBexRepository, CurrentNode, Config);
            delivery.DoOnDelivery += (code) =>
            {                
                ZenmeBexScanNotify.Notify(Config.Mail, _descriptor.User, _descriptor.Flow.Destination.ConnectionString, GetServerBinding(), code);
            };
            Deliver(blocks, (ScanDelivery)delivery);

            NotifyHelper helper = new NotifyHelper(Config.Mail);
            helper.NotifyAdmin("ZenmeBex cannot deliver scan.", String.Format("ZenmeBex cannot deliver scan from workflow {0} for user {1}.", _descriptor.Flow.Name, _descriptor.User.UserName));
            var credential = _descriptor.User.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email);
            if (credential != null)
            {
                     
                helper.Notify(credential.Value, "ZenmeBex cannot deliver your scan." , String.Format("ZenmeBex cannot deliver your scan from workflow {0}. You can download it from web interface.", _descriptor.Flow.Name));
            }
        }

        /// <summary>
        /// ANDs the results of all deliveries; an empty set yields true.
        /// </summary>
        private bool DeliverSecondaries(IEnumerable<SecondaryDestination> secondaries, List<ScanBlock> blocks)
        {
            var result = true;
            foreach (var item in secondaries)
            {
                result &= DeliverSecondary(item, blocks);
            }

            return result;
        }

       
        /// <summary>
        /// Passes the secondary's unexpanded connection string, which Deliver expands per block.
        /// </summary>
        private bool DeliverSecondary(SecondaryDestination secondary, List<ScanBlock> blocks)
        {
            var delivery = ScanDeliveryFactory.Create(secondary.Destination, _descriptor, Path, Scan2ZenmeBexRepository, CurrentNode, Config);
            if (secondary.Destination.Type == DestinationTypes.ZenmeBex)
            {
                delivery.DoOnDelivery += (code) =>
                {                    
                    ZenmeBexScanNotify.Notify(Config.Mail, _descriptor.User, secondary.Destination.ConnectionString, GetServerBinding(), code);                    
                };
            }
            blocks.ForEach(e => e.Reset());            
            return Deliver(blocks, (ScanDelivery)delivery, secondary.Destination, secondary.Destination.ConnectionString);            
        }

        /// <summary>
        /// Expands connectionString per block from its metadata and barcodes, groups blocks with
        /// equal results, and makes one delivery per group; the result is the AND over groups.
        /// Example: three blocks whose barcodes yield folders A, A and B give two deliveries. An
        /// empty list logs a warning and returns true, and a null connectionString expands to an
        /// empty string.
        /// </summary>
        private bool Deliver(List<ScanBlock> blocks, ScanDelivery delivery, Destination destination = null, string connectionString = null)
        {
            bool result = true;
            if (blocks.Count == 0)
            {
                Log.Warn("There is nothing to deliver!");
            }
            else if (blocks.Count > 1)
            {
                blocks.ForEach(e => e.ConnectionString = PrepareDynamicString(connectionString, string.Empty, e.Metadata, e.Barcodes, true));
                // Each group keeps the blocks in their original order.
                var groups = blocks.GroupBy(e => e.ConnectionString)
                    .Select(group => blocks.Where(e => e.ConnectionString == group.Key).ToList()).ToList();

                foreach (var group in groups)
                {
                    // Reset retargets the same delivery object to the group's connection string
                    // before each group is delivered.
                    delivery.Reset(group[0].ConnectionString);
                    result &= DeliverBlock(group, delivery, destination);
                }               
            }
            else
            {
                delivery.ConnectionString = PrepareDynamicString(connectionString, string.Empty, blocks[0].Metadata, blocks[0].Barcodes, true);
                result = DeliverBlock(blocks, delivery, destination);
            }

            return result;
        }

        /// <summary>
        /// Renames duplicate file names first, then creates, fills and finishes the delivery. Every
        /// block's report records Ok or Failed for the destination. Exceptions are caught and
        /// logged, so callers only see false.
        /// </summary>
        private bool DeliverBlock(IList<ScanBlock> blocks, ScanDelivery delivery, Destination destination = null)
        {
            bool result = false;
            if (HasDuplicates(blocks))
            {                
                FixDuplicates(blocks);
            }

            if (delivery.CanDeliver() && delivery.CreateDelivery())
            {
                try
                {
                    Log.Debug("Delivering scan blocks by {0}.", delivery.GetType());
                    if (_deliverReport)
                    {
                        delivery.DoReportDelivery(blocks);
                    }
                    else
                    {
                        delivery.DoDelivery(blocks);
                    }

                    delivery.FinishDelivery();
                    AddDeliveryReport(blocks, destination, ReportStatus.Ok);
                    result = true;
                }
                catch (Exception ex)
                {
                    Log.Error("Cannot deliver scan to destination.", ex);
                    AddDeliveryReport(blocks, destination, ReportStatus.Failed, ex.Message);
                }
            }
            else
            {
                Log.Error("Cannot create scan delivery to destination.");
                AddDeliveryReport(blocks, destination, ReportStatus.Failed, "Cannot create delivery");
            }

            return result;
        }

        /// <summary>
        /// A null destination means the flow's primary destination, whose name is recorded. The
        /// report also takes the block's final file name, after any duplicate renaming.
        /// </summary>
        private void AddDeliveryReport(IList<ScanBlock> blocks, Destination destination, ReportStatus state, string msg = null)
        {
            var destinationName = destination != null ? destination.Name : _descriptor.Flow.Destination.Name;
            foreach (var block in blocks)
            {
                block.Report.AddDeliveryReport(destinationName, state, msg);
                block.Report.Filename = block.Filename;
            }
        }
        /// <summary>
        /// Only files ending in tif, pdf or jpg go to the OCR pool, which returns the finished
        /// blocks. A scan with none of these is handled as without OCR. Word2005 output is
        /// converted after OCR.
        /// </summary>
        private List<ScanBlock> ProcessOcr(IList<string> files)
        {
            Func<string, bool> selector = x => x.ToLower().EndsWith("tif") || x.ToLower().EndsWith("pdf") || x.ToLower().EndsWith("jpg");            
            List<ScanBlock> result;
            var count = files.Count(selector);
            if (count > 0)
            {
                var request = new OcrRequest { Descriptor = _descriptor, FlowRepository = flowRepository, Files = files.Where(selector).ToList(), ParameterRepository= parameterRepository, TemporaryPath = _temporaryPath, Filename = _filename, Config = Config };
                result = OcrPool.AddJob(request);
                if (_descriptor.Flow.Output.Format == Format.Word2005)
                {
                    ConvertWordToWord2005(result);
                }
                Log.Debug("OCR produced {0} document(s) with following names: {1}.", result.Count, String.Join(",", result.Select(e => new FileInfo(e.FilePath).Name)));
            }
            else
            {
                result = ProcessWithoutOcr(files);
            }
            return result;
        }
        /// <summary>
        /// Picks the files whose names end with the output format's extension and copies them into
        /// the temp directory. Several matches are named _filename_1.ext, _filename_2.ext and so
        /// on, and a single match is named _filename.ext. With no match, every file becomes a block
        /// under its own name without copying. Example: _filename "scan" with two pdf files gives
        /// scan_1.pdf and scan_2.pdf.
        /// </summary>
        private List<ScanBlock> ProcessWithoutOcr(IList<string> files)
        {
            var blocks = new List<ScanBlock>();
            var extension = _descriptor.Flow.Output.Format.FileExtension();
            Func<string, bool> selector = (x => x.ToLower().EndsWith(extension));
            var count = files.Count(selector);
            if (count > 1)
            {
                var counter = 1;
                foreach (var file in files.Where(selector))
                {
                    var name = $"{_filename}_{counter}.{extension}";
                    // The copy keeps the source file name on disk; name is only the name used at
                    // delivery.
                    var dest = System.IO.Path.Combine(_temporaryPath, System.IO.Path.GetFileName(file));
                    File.Copy(file, dest, true);
                    blocks.Add(new ScanBlock(dest, name));
                    counter++;
                }
            }
            else if (count == 1)
            {
                var file = files.Single(selector);
                var name = $"{_filename}.{extension}";
                var dest = System.IO.Path.Combine(_temporaryPath, System.IO.Path.GetFileName(file));
                File.Copy(file, dest, true);
                blocks.Add(new ScanBlock(dest, name));
            }
            else
            {
                blocks.AddRange(files.Select(e => new ScanBlock(e, new FileInfo(e).Name)));
            }

            // Flow parameters are copied into every block's metadata here, and only on this path;
            // on the OCR path, blocks come back from the OCR pool.
            CopyMetaDataToScanBlocks(blocks);

            return blocks;
        }

        /// <summary>
        /// Flow parameters overwrite metadata entries with the same key.
        /// </summary>
        private void CopyMetaDataToScanBlocks(List<ScanBlock> parts)
        {
            foreach (var part in parts)
            {                
                foreach (var parameter in _descriptor.Parameters)
                {
                    part.Metadata[parameter.Key] = parameter.Value;
                }
            }
        }

        /// <summary>
        /// Expands the output filename template with the parameters, device, user, flow, current
        /// time and first scan file. Then chooses the working directory from the separationCode
        /// parameter. First throws when _files is empty.
        /// </summary>
        private void PrepareFilename()
        {
            var output = _descriptor.Flow.Output;
            var name = _files.First();
            _filename = String.IsNullOrEmpty(output.Filename) ? "output" : new DynamicString(output.Filename, _descriptor.Parameters).Inject(_descriptor.Device).Inject(_descriptor.User).Inject(_descriptor.Flow).InjectDateTime(DateTime.Now).Inject(name).ToString();

            _descriptor.Parameters.TryGetValue("separationCode", out _separationCode);
            if (string.IsNullOrEmpty(_separationCode))
            {
                // Non-separated scans (no code, or the empty code of an Epson file name) get a
                // fresh random directory, which is removed in the finally block of the run.
                _temporaryPath = FileUtils.CreateRandomDirectory().FullName;
                return;
            }
            var separationBase = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zenmebex"));
            var separationPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(separationBase, _separationCode));
            // The separation code must resolve to a directory inside the "zenmebex" temp folder. A
            // code such as "..\x" is rejected. The trailing separator keeps a sibling like
            // "zenmebex2" from passing the prefix test.
            if (!separationPath.StartsWith(separationBase.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException(String.Format("Invalid separation code {0}.", _separationCode));
            }
            // CreateDirectory does nothing when the directory already exists, so later uploads
            // with the same code reuse the collected pages.
            _isSeparatedScan = true;
            _temporaryPath = separationPath;
            Directory.CreateDirectory(_temporaryPath);
        }

        /// <summary>
        /// Replaces barcode placeholders only when the expanded text contains "[barcode"
        /// (case-insensitive) and at least one barcode exists; only the first barcode's value is
        /// used.
        /// </summary>
        public string PrepareDynamicString(string input, string defaultValue, IDictionary<string, string> metadata, IList<Barcode> barcodes, bool json = false)
        {
            var dts = PrepareDynamicString(input, defaultValue, metadata, json);
            if (!string.IsNullOrWhiteSpace(input) && barcodes != null && barcodes.Count > 0 && dts.IndexOf("[barcode", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                dts = new BarcodeString(dts, barcodes.First().Value, parameterRepository, json).ToString();
            }
            return dts;
        }

        /// <summary>
        /// Returns defaultValue for blank input. Otherwise fills the template from the metadata,
        /// the user, device and flow, the current time and the first scan file.
        /// </summary>
        public string PrepareDynamicString(string input, string defaultValue, IDictionary<string, string> metadata, bool json = false)
        {
            string result = defaultValue;
            var name = _files.First();
            if (!String.IsNullOrWhiteSpace(input))
            {
                result = new DynamicString(input, metadata, json).Inject(_descriptor.User).Inject(_descriptor.Device).Inject(_descriptor.Flow).InjectDateTime(DateTime.Now).Inject(name).ToString();
            }
            return result;
        }
        
        /// <summary>
        /// True when at least two blocks share a Filename.
        /// </summary>
        protected bool HasDuplicates(IList<ScanBlock> blocks)
        {
            return blocks.GroupBy(e => e.Filename).Where(w => w.Count() > 1).Count() > 0;
        }

        /// <summary>
        /// Each block in a group of equal names gets a 1-based suffix before its extension, the
        /// first included. For example, two report.pdf become report_1.pdf and report_2.pdf, while
        /// unique names stay as they are.
        /// </summary>
        protected void FixDuplicates(IList<ScanBlock> blocks)
        {
            var duplicates = blocks.GroupBy(e => e.Filename).Where(w => w.Count() > 1).Select(group => blocks.Where(e => e.Filename == group.Key).ToList()).ToList();
            foreach (var dupra in duplicates)
            {
                for (var i = 0; i < dupra.Count; i++)
                {
                    var dup = dupra[i];
                    dup.Filename = string.Format("{0}_{1}{2}", System.IO.Path.GetFileNameWithoutExtension(dup.Filename), i + 1, System.IO.Path.GetExtension(dup.Filename));
                }
            }
        }

        /// <summary>
        /// Each OCR result is moved to temp.docx in its own directory and converted back into its
        /// original path by the .doc converter. temp.docx is then deleted, so the block's FilePath
        /// stays valid.
        /// </summary>
        private void ConvertWordToWord2005(List<ScanBlock> result)
        {
            Log.Trace("Converting Word (docx) to older version of Word (doc)");
            foreach (var item in result)
            {
                var foundFile = new FileInfo(item.FilePath);
                var foundPath = System.IO.Path.Combine(foundFile.DirectoryName, "temp.docx");
                foundFile.MoveTo(foundPath);

                IDocumentConverter converter = DocumentConverterFactory.Create(".doc");                
                using (var input = File.Open(foundPath, FileMode.Open))
                {                   
                    converter.Convert(input, item.FilePath);
                }

                File.Delete(foundPath);
            }
        }
    }
}
