using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Utils
{
    /// <summary>
    /// Names the output files of a task and collects, for the document being written, its page count,
    /// barcodes and zone values; Complete turns them into the document's ResultFile.
    /// </summary>
    public class ResultBuilder
    {
        private readonly TaskMetadata _task;
        private readonly List<ResultFile> _resultFiles;

        private List<Barcode> _barcodes;
        private Dictionary<string, IList<string>> _zones;
        /// <summary>
        /// Values of last-page zones, replaced on every page and kept only for the document's last page.
        /// </summary>
        private Dictionary<string, IList<string>> _lastPageZones;

        /// <summary>
        /// Creates the task's output folder.
        /// </summary>
        public ResultBuilder(TaskMetadata task)
        {
            _task = task;
            _resultFiles = new List<ResultFile>();
            Directory.CreateDirectory(task.GetOutputDirectoryPath());
            Reset();
        }

        /// <summary>
        /// The completed documents, in order.
        /// </summary>
        public IList<ResultFile> ResultFiles
        {
            get { return _resultFiles; }
        }

        /// <summary>
        /// Pages of the document being written so far.
        /// </summary>
        public int PageCount { get; private set; }

        /// <summary>
        /// The path of the document being written, numbered from 1 in the output folder, e.g.
        /// output/0001.pdf for the first.
        /// </summary>
        public string GetCurrentPath(string extension)
        {
            return _task.GetOutputFilePath((_resultFiles.Count + 1).ToString("0000") + extension);
        }

        public void AddPage(GdPicturePage page)
        {
            PageCount++;
            AddBarcodes(page.Barcodes);
        }

        public void AddBarcodes(IEnumerable<Barcode> barcodes)
        {
            _barcodes.AddRange(barcodes);
        }

        /// <summary>
        /// Values of one zone append to those read before for the same zone id; a zone appears in the
        /// result only once it has a value.
        /// </summary>
        public void AddZoneValues(string zoneId, IEnumerable<string> values)
        {
            foreach (var value in values)
            {
                if (!_zones.TryGetValue(zoneId, out var list))
                {
                    _zones[zoneId] = list = new List<string>();
                }

                list.Add(value);
            }
        }

        public void SetLastPageZoneValues(string zoneId, IList<string> values)
        {
            _lastPageZones[zoneId] = values;
        }

        /// <summary>
        /// Records the written file with what was collected for it and starts the next document.
        /// </summary>
        public void Complete(string path)
        {
            foreach (var zone in _lastPageZones)
            {
                AddZoneValues(zone.Key, zone.Value);
            }

            _resultFiles.Add(new ResultFile(path)
            {
                Barcodes = _barcodes,
                Zones = _zones,
                Pages = PageCount
            });
            Reset();
        }

        public Result Build(int processedPages)
        {
            return new Result
            {
                ProcessedPages = processedPages,
                ResultFiles = _resultFiles.ToList()
            };
        }

        private void Reset()
        {
            PageCount = 0;
            _barcodes = new List<Barcode>();
            _zones = new Dictionary<string, IList<string>>();
            _lastPageZones = new Dictionary<string, IList<string>>();
        }
    }
}
