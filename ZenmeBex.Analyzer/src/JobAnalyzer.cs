/*
 * Works out page accounting for a print job file without the printer: Analyze accepts only
 * PostScript, PCL5 and XPS jobs, turns the data into a temporary file chosen by its first four
 * bytes, has the FileInfoCOM reader return counts and paper dimensions, and maps the paper name or
 * dimensions to a PaperFormat. PrepareJobForAnalyzer fills the shared _pjlInfo field when the file
 * starts with PJL, and Analyze and RecognizeFormat read it afterwards, so preparation must run
 * before both. Exceptions after the COM reader is created are logged and give a null result, and
 * any temporary file is deleted at the end.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using FileInfoCOM;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.PrintData;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Ipp;
using ZenmeBex.Ipp.PdlStream;

namespace ZenmeBex.Analyzer
{
    public class JobAnalyzer
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set only when the job starts with a PJL header; it then feeds the copy, colour and
        /// paper-size fallbacks below. It is cleared at the start of each call, so a job without
        /// PJL never sees an earlier job's values.
        /// </summary>
        private PjlInfo _pjlInfo;
        private const int BufferLength = 65536;

        /// <summary>
        /// Returns null when the file is missing, the PDL is not supported or analysis throws;
        /// otherwise an Accounting built from the reader's counts after the PJL adjustments.
        /// </summary>
        public virtual Accounting Analyze(Job job)
        {
            Accounting result = null;

            if (File.Exists(job.DataFile) && CanAnalyze(job))
            {
                var width = 0;
                var pageCount = 0;
                var copies = 0;
                double heightInMm = 0;
                double widthInMm = 0;
                // Pre-sized to 300 characters because it is passed by reference to the COM reader;
                // RecognizeFormat later cuts it at the first NUL character.
                string paperFormatName = new string(' ', 300);
                // Created before the try block, so a failure loading the COM reader reaches the
                // caller instead of being logged.
                var analyser = LoadAnalyzer();
                var preparedFilename = string.Empty;
                try
                {
                    _pjlInfo = null;
                    // May return the original path or a temporary file; the finally block tells
                    // them apart by comparing with job.DataFile.
                    preparedFilename = PrepareJobForAnalyzer(job);
                    // Only Ps3 uses the PostScript reader; PCL5 and XPS jobs both go to the PCL
                    // reader.
                    if (job.Pdl == Pdl.Ps3)
                    {
                        analyser.com_ReadInfoFromPSFile(preparedFilename, 1, ref width, ref pageCount,
                            ref copies, ref widthInMm, ref heightInMm, ref paperFormatName);
                    }
                    else
                    {
                        analyser.com_ReadInfoFromPCLFile(preparedFilename, 1, ref width, ref pageCount,
                            ref copies, ref widthInMm, ref heightInMm, ref paperFormatName);
                    }

                    
                    // Runs after preparation so that RecognizeFormat can fall back to the PJL
                    // paper size.
                    var format = RecognizeFormat(paperFormatName, widthInMm, heightInMm, job.Pdl);

                    // PJL copies apply only when larger than the reader's copies: with PJL copies
                    // 3, reader copies 1, width 2 and pageCount 5, the values become 6 and 15.
                    if (_pjlInfo != null && _pjlInfo.Copies > copies)
                    {
                        width = _pjlInfo.Copies * width;
                        pageCount = _pjlInfo.Copies * pageCount;
                    }

                    // For a greyscale PJL job pageCount is folded into width and set to zero, so 6
                    // and 15 become 21 and 0 while their sum stays 21.
                    if (_pjlInfo != null && _pjlInfo.Color == "monochrome-grayscale" && pageCount> 0)
                    {
                        width += pageCount;
                        pageCount = 0;
                    }

                    // The last argument is the sum of the two counts, and the third is always
                    // zero.
                    result = new Accounting(format, width, 0, pageCount, width + pageCount);

                }
                catch (Exception e)
                {
                    _log.Error("Exception during offline accounting: {0}.", e);
                }
                finally
                {
                    // If PrepareJobForAnalyzer threw, preparedFilename is still empty and nothing
                    // is deleted; the job's own data file is never removed here.
                    if (preparedFilename != job.DataFile && File.Exists(preparedFilename))
                    {
                        File.Delete(preparedFilename);
                    }
                }
            }
            else
            {
                _log.Warn("File {0} doesn't exists or unanalysable PDL {1}", job.DataFile, job.Pdl);
            }

            return result;
        }

        /// <summary>
        /// Reads the first four bytes and rewinds so each helper starts at byte 0; PJL is stripped
        /// and fills _pjlInfo, PostScript, ESC and XPS data are wrapped in PJL, CDCA data is
        /// unpacked, and any other header keeps the original path.
        /// </summary>
        private string PrepareJobForAnalyzer(Job job)
        {
            var result = job.DataFile;
            using (var file = File.Open(result, FileMode.Open))
            {
                var buffer = new byte[4];
                file.Read(buffer, 0, 4);
                file.Seek(0, SeekOrigin.Begin);
                var header = MagicHeaderHelper.Parse(buffer);
                switch (header)
                {
                    case MagicHeader.Pjl:
                        var stripper = new PjlStripper(file);
                        result = stripper.Strip();
                        _pjlInfo = stripper.PjlInfo;
                        break;
                    case MagicHeader.Postscript:
                    case MagicHeader.Esc:
                    case MagicHeader.XpsNoZeros:
                        result = WrapFileWithPjl(file, header);
                        break;
                    case MagicHeader.Cdca:
                        result = ExtractDataFromCdca(file, job.Pdl);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies every data block's payload into a new PJL-wrapped temporary file, labelled
        /// POSTSCRIPT for Ps3 and PCLXL otherwise, until a block reports the end.
        /// </summary>
        private static string ExtractDataFromCdca(Stream stream, Pdl pdl)
        {
            var result = Path.GetTempFileName();
            using (var cdcaReader = new CdcaReader(stream))
            {
                using (var tmpWriter = new PjlWrapper(new BasePdlStream(File.Open(result,FileMode.Create), SidesOption.OneSided),
                     (pdl == Pdl.Ps3 ? "POSTSCRIPT" : "PCLXL")))
                {
                    CdcaBlock block;
                    do
                    {
                        block = cdcaReader.Read();
                        if (block.DataHolder)
                        {
                            // The first byte of each data block is left out of the copy.
                            tmpWriter.Write(block.Data, 1, block.Length - 1);
                        }
                        Console.WriteLine("CDCA block of type {0} and length {1}", block.DataType, block.Length);
                    }

                    while (!block.IsEnd());
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the whole stream in 64 KiB chunks into a temporary file inside a PJL wrapper.
        /// </summary>
        private static string WrapFileWithPjl(Stream input, MagicHeader header)
        {
            var result = Path.GetTempFileName();
            var target = new BasePdlStream(File.Open(result, FileMode.Create), SidesOption.OneSided);

            // XPS without zeros is labelled PCLXL, PostScript becomes POSTSCRIPT, and ESC falls
            // through to PCL.
            var langauge = header == MagicHeader.XpsNoZeros
                ? "PCLXL"
                : header == MagicHeader.Postscript ? "POSTSCRIPT" : "PCL";

            using (var destination = new PjlWrapper(target, langauge))
            {
                var buffer = new byte[BufferLength];
                int bytes;
                do
                {
                    bytes = input.Read(buffer, 0, BufferLength);
                    // The last pass writes zero bytes before Read's 0 return ends the loop.
                    destination.Write(buffer, 0, bytes);
                }
                while (bytes != 0);
            }
            return result;
        }

        /// <summary>
        /// Name matches come first, then dimensions; the fallbacks run in fixed order: the PJL
        /// paper size, then A4 for PCL5 only.
        /// </summary>
        private PaperFormat RecognizeFormat(string formatName, double width, double height, Pdl pdl)
        {
            PaperFormat result;

            var nulIndex = formatName.IndexOf('\0');
            // A NUL at index 0 leaves the padded string as it is, so it matches no name and the
            // dimensions decide.
            if (nulIndex > 0)
            {
                formatName = formatName.Substring(0, nulIndex);
            }

            switch (formatName)
            {
                case "PaperBox: 12 12 583 830":
                case "A4":
                case "eA4Paper":
                    result = PaperFormat.A4;
                    break;
                case "A3":
                case "eA3Paper":
                    result = PaperFormat.A3;
                    break;
                default:
                    // Both sides are divided by 10 until neither exceeds 1200, so 2970 by 4200
                    // becomes 297 by 420 before parsing.
                    while (width > 1200 || height > 1200)
                    {
                        width /= 10;
                        height /= 10;
                    }
                    result = PaperFormatHelper.Parse(width, height);
                    break;
            }

            if (result == PaperFormat.Unknown && _pjlInfo != null)
            {
                result = _pjlInfo.Format;
            }

            if (result == PaperFormat.Unknown && pdl == Pdl.Pcl5)
            {
                result = PaperFormat.A4;
            }
            return result;
        }

        private static FileInfoClass LoadAnalyzer()
        {
            var result = new FileInfoClass();
            result.com_ReadInfoSetCode("READINFO-LICENSE-CODE-PLACEHOLDER");
            return result;
        }

        /// <summary>
        /// Only these three PDLs reach the COM reader; any other job is logged as unanalysable.
        /// </summary>
        private static bool CanAnalyze(Job job)
        {
            return job.Pdl == Pdl.Ps3 || job.Pdl == Pdl.Pcl5 || job.Pdl == Pdl.Xps;
        }
    }
}
