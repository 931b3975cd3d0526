using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GdPicture14;
using NLog;
using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Core.Separator;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core
{
	/// <summary>
	/// Runs one task that TaskManager queued: reads the input files page by page in name order,
	/// splits them into documents, exports each document, post-processes the PDFs and records the
	/// result files in the task's metadata.
	/// </summary>
	public static class TaskProcessor
	{
		private const int ThreadsPerTask = 1;
		private const int OcrDpi = 300;

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The task ends Completed with its Result, or Failed with the error in Errors; either way it
		/// is saved and then handed to the callback, whose failure is only logged.
		/// </summary>
		public static async Task ProcessTaskAsync(TaskMetadata task, Func<TaskMetadata, Task> clientCallback)
		{
			var stopwatch = Stopwatch.StartNew();
			Logger.Info("Processing task {0}", task.Id);
			task.SetStatus(Status.InProgress);
			task.Save();

			try
			{
				task.Result = Process(task);
				task.SetStatus(Status.Completed);
			}
			catch ( Exception ex )
			{
				Logger.Error(ex, "Task {0} failed", task.Id);
				task.Errors = new[] { ex.Message };
				task.SetStatus(Status.ProcessingFailed);
			}

			task.ProcessingTime = stopwatch.Elapsed;
			task.Save();

			try
			{
				await clientCallback(task);
			}
			catch ( Exception ex )
			{
				Logger.Error(ex, "Callback of task {0} failed", task.Id);
			}
		}

		private static Result Process(TaskMetadata task)
		{
			var settings = task.Settings;
			var tessdataPath = TaskManager.Instance.TessdataDirectory;
			var zones = (settings.ZoneSettings ?? new List<ZoneSettings>()).Where(z => z.Type != ZoneType.Smart).ToList();
			if ( zones.Count != (settings.ZoneSettings?.Count ?? 0) )
			{
				Logger.Warn("Task {0}: smart zones are not read", task.Id);
			}

			using ( var gdImaging = new GdPictureImaging() )
			{
				var resultBuilder = new ResultBuilder(task);
				var readBarcodes = settings.ExtractBarcodes || settings.Separation?.Type == SeparationType.Barcode;
				var barcodeReader = readBarcodes ? BarcodeReader.Create(gdImaging, settings.BarcodeSettings) : null;
				var processedPages = 0;

				using ( var zoneReader = zones.Count > 0 ? ZoneReader.Create(gdImaging, tessdataPath, settings.OcrLanguage, settings.BarcodeSettings) : null )
				using ( var exporter = CreateExporter(settings, resultBuilder, gdImaging, tessdataPath) )
				{
					var documents = new DocumentBuilder(exporter, resultBuilder, CreateSeparator(settings.Separation),
						zoneReader, zones, settings.InputEnhancement != null && settings.InputEnhancement.RemoveBlankPages);

					foreach ( var filePath in Directory.GetFiles(task.GetInputDirectoryPath()).OrderBy(f => f, StringComparer.Ordinal) )
					{
						using ( var reader = TaskUtils.CreateFileReader(gdImaging, filePath) )
						{
							var pageCount = reader.GetPageCount();
							for ( var i = 1; i <= pageCount; i++ )
							{
								var imageId = reader.GetPageImageId(i);
								var barcodes = barcodeReader == null ? new List<Barcode>() : barcodeReader.ReadImage(imageId);
								documents.Add(new GdPicturePage(gdImaging, imageId, ++processedPages, barcodes));
							}
						}
					}

					documents.Complete();
				}

				if ( IsPdf(settings.OutputFormat) && settings.PdfSettings != null )
				{
					new PdfPostProcessing(task, resultBuilder.ResultFiles).Process();
				}

				return resultBuilder.Build(processedPages);
			}
		}

		private static bool IsPdf(OutputFormat format)
		{
			return format == OutputFormat.SearchablePdf || format == OutputFormat.Pdf || format == OutputFormat.ImagePlusTxt
				|| format == OutputFormat.ImageTxt || format == OutputFormat.PdfMrc;
		}

		/// <summary>
		/// The searchable formats get a PDF with a text layer; Doc and DocX are written as Word (docx)
		/// files. Excel output is not made here.
		/// </summary>
		private static IExporter CreateExporter(TaskSettings settings, ResultBuilder resultBuilder, GdPictureImaging gdImaging, string tessdataPath)
		{
			var mode = settings.OcrModel == OcrModel.Fast ? OCRMode.Fast : OCRMode.Best;
			switch ( settings.OutputFormat )
			{
				case OutputFormat.SearchablePdf:
				case OutputFormat.ImagePlusTxt:
				case OutputFormat.ImageTxt:
				case OutputFormat.PdfMrc:
					return new PdfExporter(resultBuilder, settings.PdfSettings, true, ThreadsPerTask, OcrDpi, settings.OcrLanguage, tessdataPath, mode);
				case OutputFormat.Pdf:
					return new PdfExporter(resultBuilder, settings.PdfSettings, false, ThreadsPerTask, OcrDpi, settings.OcrLanguage, tessdataPath, mode);
				case OutputFormat.Text:
					return TextExporter.Create(resultBuilder, false, settings.TextFormatSettings, tessdataPath, settings.OcrLanguage);
				case OutputFormat.Doc:
				case OutputFormat.DocX:
					return TextExporter.Create(resultBuilder, true, settings.TextFormatSettings, tessdataPath, settings.OcrLanguage);
				case OutputFormat.Tiff:
					return new TiffExporter(resultBuilder, gdImaging, settings.TiffSettings);
				default:
					throw new NotSupportedException("Output format " + settings.OutputFormat + " not supported");
			}
		}

		/// <summary>
		/// Without separation settings, or with any other type, the input becomes one document.
		/// </summary>
		private static ISeparator CreateSeparator(SeparationSettings separation)
		{
			switch ( separation?.Type )
			{
				case SeparationType.Barcode:
					return new BarcodeSeparator(separation.GetPlacement());
				case SeparationType.BlankPage:
					return new BlankPageSeparator(separation.GetPlacement());
				case SeparationType.PageCount:
					return new PageCountSeparator(separation.PageCount);
				default:
					return null;
			}
		}

		/// <summary>
		/// Puts pages into the current document and starts the next one at separators. A deleted
		/// separator page gives its barcodes and separation-sheet zones to the document after it; one
		/// that starts or ends a document gives them to that document.
		/// </summary>
		private class DocumentBuilder
		{
			private readonly IExporter _exporter;
			private readonly ResultBuilder _resultBuilder;
			private readonly ISeparator _separator;
			private readonly ZoneReader _zoneReader;
			private readonly IList<ZoneSettings> _zones;
			private readonly bool _removeBlankPages;

			public DocumentBuilder(IExporter exporter, ResultBuilder resultBuilder, ISeparator separator, ZoneReader zoneReader, IList<ZoneSettings> zones, bool removeBlankPages)
			{
				_exporter = exporter;
				_resultBuilder = resultBuilder;
				_separator = separator;
				_zoneReader = zoneReader;
				_zones = zones;
				_removeBlankPages = removeBlankPages;
			}

			public void Add(GdPicturePage page)
			{
				if ( _removeBlankPages && page.IsBlank )
				{
					return;
				}

				if ( _separator == null || !_separator.IsSeparator(page) )
				{
					AddPage(page);
					return;
				}

				switch ( _separator.Placement )
				{
					case SeparatorPlacement.Deleted:
						Complete();
						_resultBuilder.AddBarcodes(page.Barcodes);
						ReadSeparationSheetZones(page);
						break;
					case SeparatorPlacement.StartDocument:
						Complete();
						AddPage(page);
						ReadSeparationSheetZones(page);
						break;
					case SeparatorPlacement.EndDocument:
						AddPage(page);
						ReadSeparationSheetZones(page);
						Complete();
						break;
				}
			}

			/// <summary>
			/// Writes the current document, if it has pages.
			/// </summary>
			public void Complete()
			{
				if ( _resultBuilder.PageCount > 0 )
				{
					_resultBuilder.Complete(_exporter.SaveAndReset());
				}
			}

			/// <summary>
			/// Zones are read by their page setting, counting pages within the document.
			/// </summary>
			private void AddPage(GdPicturePage page)
			{
				_exporter.AddPage(page.ImageId);
				_resultBuilder.AddPage(page);

				var pageNumber = _resultBuilder.PageCount;
				foreach ( var zone in _zones )
				{
					switch ( zone.Pages )
					{
						case SettingsPages.First:
							if ( pageNumber == 1 ) _resultBuilder.AddZoneValues(zone.Id, _zoneReader.Read(page, zone));
							break;
						case SettingsPages.Last:
							_resultBuilder.SetLastPageZoneValues(zone.Id, _zoneReader.Read(page, zone));
							break;
						case SettingsPages.All:
							_resultBuilder.AddZoneValues(zone.Id, _zoneReader.Read(page, zone));
							break;
						case SettingsPages.Predefined:
							if ( zone.PageNumbers != null && zone.PageNumbers.Contains(pageNumber) ) _resultBuilder.AddZoneValues(zone.Id, _zoneReader.Read(page, zone));
							break;
					}
				}
			}

			private void ReadSeparationSheetZones(GdPicturePage page)
			{
				foreach ( var zone in _zones.Where(z => z.Pages == SettingsPages.SEPARATION_SHEET) )
				{
					_resultBuilder.AddZoneValues(zone.Id, _zoneReader.Read(page, zone));
				}
			}
		}
	}
}
