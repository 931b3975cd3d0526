namespace ZenmeBex.ScanBackend
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using FREngine;

    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.Contracts.Utils;
    using ZenmeBex.ScanBackend.DocumentSeparator;

    /// <summary>
    /// Wrapper of ABBYY FineReader Engine: it loads the engine under the activated licence,
    /// recognizes the scanned files, separates them into documents, exports each document in the
    /// flow's output format and reads the OCR zones into its metadata.
    /// </summary>
    public class OCREngine
    {
        /// <summary>
        /// The activated licence found by LoadStaticInfo; the engine loads under it.
        /// </summary>
        private static ILicense _license;

        private readonly ScanFlow _flow;

        private readonly OutputSettings _output;

        private readonly IScanParameterRepository _parameterRepository;

        private readonly IDictionary<string, string> _parameters;

        private readonly IEngine _engine;

        private readonly IFRDocument _document;

        /// <summary>
        /// Raised when a job is processed, with the licence's page volume and the pages remaining
        /// before and after the job.
        /// </summary>
        public event Action<int, int, int> DoOnFinish;

        /// <summary>
        /// Gets the documents of the processed job.
        /// </summary>
        public List<ScanBlock> Result { get; private set; }

        public OCREngine(ScanFlow flow, IScanFlowRepository flowRepository, IScanParameterRepository parameterRepository, IDictionary<string, string> parameters, User user)
        {
            _flow = flow;
            _output = flow.Output;
            _parameterRepository = parameterRepository;
            _parameters = parameters;

            // Without an activated licence the engine does not load, and this throws.
            _engine = EngineLoader.Load(_license == null ? null : _license.SerialNumber);
            _document = _engine.CreateDocument();
        }

        /// <summary>
        /// Looks for the activated licence.
        /// </summary>
        /// <returns>True if there is one, so ABBYY OCR can be used.</returns>
        public static bool LoadStaticInfo()
        {
            _license = EngineLoader.GetActivatedLicenses().FirstOrDefault();
            return _license != null;
        }

        /// <summary>
        /// Determines whether a licence with this serial number is activated.
        /// </summary>
        public static bool HasActiveSerialNumber(string serialNumber)
        {
            return EngineLoader.GetActivatedLicenses().Any(e => e.SerialNumber == serialNumber);
        }

        /// <summary>
        /// Handprint recognition (ICR) needs its module in the licence found by LoadStaticInfo.
        /// </summary>
        public static bool IsIcrEnabled()
        {
            return _license != null && _license.IsModuleAvailable(FREngineModuleEnum.FREM_RecognizerHP);
        }

        /// <summary>
        /// Adds the scanned files to the job.
        /// </summary>
        public void InsertImage(IList<string> files)
        {
            foreach (var file in files)
            {
                _document.AddImage(file);
            }
        }

        /// <summary>
        /// Recognizes the job, separates it into documents, writes them to the temporary path and
        /// names each after the file name, its first barcode and its metadata.
        /// </summary>
        public void Process(string temporaryPath, string filename)
        {
            int start = _license.RemainingPages;
            _document.Recognize(null, null);

            var blocks = CreateSeparator(temporaryPath).Separate(_document);
            var extension = _output.Format.FileExtension();
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].FilePath = Path.Combine(temporaryPath, string.Format("ocr{0}.{1}", i, extension));
                _document.Export(blocks[i].FilePath, ExportFormat(_output.Format), blocks[i].Indices.ToArray());
                blocks[i].Metadata = new Dictionary<string, string>(_parameters);
                blocks[i].Report.Pages = blocks[i].Indices.Count;
            }

            // The zones are read after the export, as reading them replaces the pages' layout.
            if (!string.IsNullOrEmpty(_output.Zones))
            {
                new ZonalOcrProcessor(_engine, _output).Process(_document, blocks);
            }

            foreach (var block in blocks)
            {
                var name = filename;
                if (block.HasBarcodes())
                {
                    name = new BarcodeString(name, block.Barcodes.First().Value, _parameterRepository).ToString();
                }

                block.Filename = string.Format("{0}.{1}", new DynamicString(name, block.Metadata), extension);
                block.OriginalFilename = block.Filename;
            }

            Result = blocks;
            if (DoOnFinish != null)
            {
                DoOnFinish(_license.Volume, start, _license.RemainingPages);
            }
        }

        /// <summary>
        /// Closes the job's document.
        /// </summary>
        public void Unload()
        {
            _document.Close();
        }

        private ISeparator CreateSeparator(string temporaryPath)
        {
            var separation = _flow.Separation();
            switch (separation.Separation)
            {
                case SeparateMode.Barcode:
                    return new BarcodeSeparator(separation.RemovePageWithBarcode, separation.RegEx);
                case SeparateMode.OneDocumentBarcode:
                    return new OneDocumentWithBarcodes(separation.RemovePageWithBarcode, separation.RegEx);
                case SeparateMode.BlankPage:
                    return new BlankPageSeparator2(_engine);
                case SeparateMode.NumberOfPages:
                    return new NumberOfPagesSeparator(separation.SeparationNumberOfPages);
                case SeparateMode.Zone:
                    return new ZonalSeparator(_engine, _output, temporaryPath);
                default:
                    return new OneDocument();
            }
        }

        /// <summary>
        /// Word 2005 is written as Word (docx); the scan processor converts it afterwards.
        /// </summary>
        private static FileExportFormatEnum ExportFormat(Format format)
        {
            switch (format)
            {
                case Format.Word:
                case Format.Word2005:
                    return FileExportFormatEnum.FEF_DOCX;
                case Format.Excel:
                    return FileExportFormatEnum.FEF_XLSX;
                case Format.Excel2005:
                    return FileExportFormatEnum.FEF_XLS;
                case Format.PowerPoint:
                    return FileExportFormatEnum.FEF_PPTX;
                case Format.Rtf:
                    return FileExportFormatEnum.FEF_RTF;
                case Format.Text:
                    return FileExportFormatEnum.FEF_TextUnicodeDefaults;
                default:
                    return FileExportFormatEnum.FEF_PDF;
            }
        }
    }
}
