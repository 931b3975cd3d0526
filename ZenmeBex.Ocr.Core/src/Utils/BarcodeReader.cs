/*
 * Scans one GdPicture image for the barcode symbologies chosen at construction and returns them as
 * model Barcode objects. Create turns BarcodeSettings into the reader's flags. A null config or an
 * empty type list enables every 2D reader, patch codes and a default 1D scan. Otherwise each
 * listed type sets its own flag or adds its bit to a 1D type mask. ReadImage runs each enabled
 * reader in a fixed order. Each reader scans, walks the results by 1-based index, converts them
 * and filters the values through the optional regex in TryAppend, then clears the library's reader
 * state.
 */
using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Model;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ZenmeBex.Ocr.Core.Utils
{
	public class BarcodeReader
	{
		private readonly GdPictureImaging _gdImaging;
		private readonly Regex _regex;
		private readonly OcrModel _mode;
		/// <summary>
		/// Null means the 1D scan uses the library's default types. None means the 1D scan is
		/// skipped. Any other value is a flag mask of the 1D types to look for.
		/// </summary>
		private readonly Barcode1DReaderType? _barcode1DTypes;
		private readonly bool _readDataMatrix;
		private readonly bool _readQr;
		private readonly bool _readMicroQr;
		private readonly bool _readAztec;
		private readonly bool _readPdf417;
		private readonly bool _readPatchCode;

		public BarcodeReader(GdPictureImaging gdImaging, Regex regex, OcrModel mode, Barcode1DReaderType? barcode1DTypes, bool readDataMatrix, bool readQr, bool readMicroQr, bool readAztec, bool readPdf417, bool readPatchCode)
		{
			_gdImaging = gdImaging;
			_regex = regex;
			_mode = mode;
			_barcode1DTypes = barcode1DTypes;
			_readDataMatrix = readDataMatrix;
			_readQr = readQr;
			_readMicroQr = readMicroQr;
			_readAztec = readAztec;
			_readPdf417 = readPdf417;
			_readPatchCode = readPatchCode;
		}

		/// <summary>
		/// Results are appended in reader order: 1D, DataMatrix, QR, Micro QR, Aztec, PDF417, then
		/// patch codes. If any reader throws, the call ends and the barcodes found by earlier
		/// readers are lost.
		/// </summary>
		public List<Barcode> ReadImage(int imageId)
		{
			var result = new List<Barcode>();

			// 1D barcodes
			if (_barcode1DTypes != Barcode1DReaderType.None)
				Read1D(imageId, result);

			if (_readDataMatrix)
				ReadDataMatrix(imageId, result);

			if (_readQr)
				ReadQr(imageId, result);

			if (_readMicroQr)
				ReadMicroQr(imageId, result);

			if (_readAztec)
				ReadAztec(imageId, result);

			if (_readPdf417)
				ReadPdf417(imageId, result);

			if (_readPatchCode)
				ReadPatchCode(imageId, result);

			return result;
		}

		// 1D
		private void Read1D(int imageId, List<Barcode> list)
		{
			try
			{
				// OcrModel.Best selects BestQuality; every other mode selects BestSpeed.
				var mode = _mode == OcrModel.Best
					? Barcode1DReaderScanMode.BestQuality
					: Barcode1DReaderScanMode.BestSpeed;
				// Null uses the overload without a type mask. Otherwise the mask built in Create
				// restricts the scan.
				if (_barcode1DTypes != null)
				{
					_gdImaging.Barcode1DReaderDoScan(imageId, mode, _barcode1DTypes.Value, false, 0).Assert("Failed to read barcodes. Error: {0}");
				}
				else
				{
					_gdImaging.Barcode1DReaderDoScan(imageId, mode).Assert("Failed to read barcodes. Error: {0}");
				}

				// Get barcodes
				int count = _gdImaging.Barcode1DReaderGetBarcodeCount();
				// Indices run from 1 to count inclusive, and a count of 0 skips the loop.
				for (var i = 1; i <= count; ++i)
				{
					var type = _gdImaging.Barcode1DReaderGetBarcodeType(i);
					var value = _gdImaging.Barcode1DReaderGetBarcodeValue(i);

					// Convert throws GdPictureException for a type outside its mapped list, which
					// aborts this scan after the finally has run.
					TryAppend(list, Convert(type), value);
				}
			}
			finally
			{
				_gdImaging.Barcode1DReaderClear();
			}
		}

		private void ReadDataMatrix(int imageId, List<Barcode> list)
		{
			var mode =
				_mode == OcrModel.Best
					? BarcodeDataMatrixReaderScanMode.BestQuality
					: BarcodeDataMatrixReaderScanMode.BestSpeed;
			// The four library members are passed as method-group delegates so that all the 2D
			// symbologies share one scan, count, read and clear sequence.
			ReadCodes(imageId, mode, list, BarcodeType.DataMatrix,
				_gdImaging.BarcodeDataMatrixReaderDoScan,
				_gdImaging.BarcodeDataMatrixReaderGetBarcodeCount,
				_gdImaging.BarcodeDataMatrixReaderGetBarcodeValue,
				_gdImaging.BarcodeDataMatrixReaderClear);
		}

		private void ReadQr(int imageId, List<Barcode> list)
		{
			var mode =
				_mode == OcrModel.Best
					? BarcodeQRReaderScanMode.BestQuality
					: BarcodeQRReaderScanMode.BestSpeed;

			ReadCodes(imageId, mode, list, BarcodeType.Qr,
				_gdImaging.BarcodeQRReaderDoScan,
				_gdImaging.BarcodeQRReaderGetBarcodeCount,
				_gdImaging.BarcodeQRReaderGetBarcodeValue,
				_gdImaging.BarcodeQRReaderClear);
		}

		private void ReadMicroQr(int imageId, List<Barcode> list)
		{
			var mode =
				_mode == OcrModel.Best
					? BarcodeQRReaderScanMode.BestQuality
					: BarcodeQRReaderScanMode.BestSpeed;

			ReadCodes(imageId, mode, list, BarcodeType.MicroQr,
				_gdImaging.BarcodeMicroQRReaderDoScan,
				_gdImaging.BarcodeMicroQRReaderGetBarcodeCount,
				_gdImaging.BarcodeMicroQRReaderGetBarcodeValue,
				_gdImaging.BarcodeMicroQRReaderClear);
		}

		private void ReadAztec(int imageId, List<Barcode> list)
		{
			var mode =
				_mode == OcrModel.Best
					? BarcodeAztecReaderScanMode.BestQuality
					: BarcodeAztecReaderScanMode.BestSpeed;

			ReadCodes(imageId, mode, list, BarcodeType.Aztec,
				_gdImaging.BarcodeAztecReaderDoScan,
				_gdImaging.BarcodeAztecReaderGetBarcodeCount,
				_gdImaging.BarcodeAztecReaderGetBarcodeValue,
				_gdImaging.BarcodeAztecReaderClear);
		}

		private void ReadPdf417(int imageId, List<Barcode> list)
		{
			var mode =
				_mode == OcrModel.Best
					? BarcodePDF417ReaderScanMode.BestQuality
					: BarcodePDF417ReaderScanMode.BestSpeed;

			ReadCodes(imageId, mode, list, BarcodeType.Pdf417,
				_gdImaging.BarcodePDF417ReaderDoScan,
				_gdImaging.BarcodePDF417ReaderGetBarcodeCount,
				_gdImaging.BarcodePDF417ReaderGetBarcodeValue,
				_gdImaging.BarcodePDF417ReaderClear);
		}

		private void ReadPatchCode(int imageId, List<Barcode> list)
		{
			try
			{
				_gdImaging.PatchCodeReaderDoScan(imageId).Assert("Failed to read PatchCode codes. Error: {0}");

				// Get barcodes
				var count = _gdImaging.PatchCodeReaderGetCodeCount();
				for (var i = 1; i <= count; ++i)
				{
					var type = _gdImaging.PatchCodeReaderGetCodeType(i);
					// Patch codes carry no text value, so the code type is turned into one of the
					// digits 1 to 6 and used as the value under BarcodeType.PatchCode.
					TryAppend(list, BarcodeType.PatchCode, Convert(type));
				}
			}
			finally
			{
				_gdImaging.PatchCodeReaderClear();
			}
		}

		/// <summary>
		/// Generic over the library's per-symbology scan-mode enum T, so one method serves every
		/// reader whose scan takes an image id and a mode. cleanupFunc runs whether the scan, the
		/// count or the value reads succeed or throw.
		/// </summary>
		private void ReadCodes<T>(
			int imageId, T mode, List<Barcode> list, BarcodeType type, 
			Func<int, T, GdPictureStatus> doScanFunc,
			Func<int> countFunc, Func<int, string> valFunc, Action cleanupFunc)
		{
			try
			{
				// The message names the symbology through BarcodeType's ToString, for example
				// "Failed to read Qr codes. Error: {0}".
				doScanFunc(imageId, mode).Assert("Failed to read " + type + " codes. Error: {0}");

				// Get barcodes
				int count = countFunc();
				for (var i = 1; i <= count; ++i)
				{
					var value = valFunc(i);
					TryAppend(list, type, value);
				}
			}
			finally
			{
				cleanupFunc();
			}
		}

		/// <summary>
		/// Maps the library's 1D type back to the model type, the reverse of the 1D cases in
		/// Create. Any type not listed throws.
		/// </summary>
		private BarcodeType Convert(Barcode1DReaderType gdType)
		{
			// 1D
			switch ( gdType )
			{
				case Barcode1DReaderType.Code128:
					return BarcodeType.Code128;
				case Barcode1DReaderType.Code93:
					return BarcodeType.CODE93;
				case Barcode1DReaderType.Code39:
					return BarcodeType.Code39;
				case Barcode1DReaderType.ITF:
					return BarcodeType.Interleaved2of5;
				case Barcode1DReaderType.EAN13:
					return BarcodeType.EAN13;
				case Barcode1DReaderType.EAN8:
					return BarcodeType.EAN8;
				case Barcode1DReaderType.UPCA:
					return BarcodeType.UPCA;
				case Barcode1DReaderType.UPCE:
					return BarcodeType.UPCE;
				case Barcode1DReaderType.AddOn2:
					return BarcodeType.ADD2;
				case Barcode1DReaderType.AddOn5:
					return BarcodeType.ADD5;
				case Barcode1DReaderType.CodaBar:
					return BarcodeType.Codabar;
				case Barcode1DReaderType.GS1128:
					return BarcodeType.GS1128;
				case Barcode1DReaderType.GS1DataBar:
					return BarcodeType.GS1DataBar;
				case Barcode1DReaderType.GS1DataBarLimited:
					return BarcodeType.GS1DataBarLimited;
				case Barcode1DReaderType.GS1DataBarExpanded:
					return BarcodeType.GS1DataBarExpanded;
				case Barcode1DReaderType.ISBN:
					return BarcodeType.ISBN;
				case Barcode1DReaderType.ISSN:
					return BarcodeType.ISSN;
				default:
					throw new GdPictureException("Unsupported barcode type " + gdType);
			}
		}

		private string Convert(PatchCodeType value)
		{
			switch ( value )
			{
				case PatchCodeType.T: 
					return "1";
				case PatchCodeType.U:
					return "2";
				case PatchCodeType.V:
					return "3";
				case PatchCodeType.W: 
					return "4";
				case PatchCodeType.X: 
					return "5";
				case PatchCodeType.Y: 
					return "6";
			}
			// Any other patch code type returns the literal "unknown" rather than throwing.
			return "unknown";
		}

		private void TryAppend(List<Barcode> list, BarcodeType type, String value)
		{
			// A null regex accepts every value. Otherwise IsMatch succeeds if the pattern matches
			// anywhere in the value unless the pattern anchors itself, so "[0-9]+" keeps "AB12".
			if (_regex == null || _regex.IsMatch(value))
			{
				list.Add(new Barcode(type, value));
			}
		}

		public static BarcodeReader Create(GdPictureImaging gdImaging, BarcodeSettings config)
		{
			// A missing or empty Regex string turns filtering off. An invalid pattern makes the
			// Regex constructor throw ArgumentException here.
			var regex = config == null || String.IsNullOrEmpty(config.Regex) ? null : new Regex(config.Regex);

			if (config == null || config.Types == null || config.Types.Count == 0)
			{
				return new BarcodeReader(
					gdImaging,
					regex,
					config?.Mode ?? OcrModel.Fast, null, true, true, true, true, true, true);
			}
			// Starting from None means a list with only 2D types leaves 1D scanning off. Each 1D
			// entry ORs in its flag, so [EAN13, Code128, Qr] gives EAN13|Code128 plus readQr.
			// Duplicate entries change nothing.
			var typesOneD = Barcode1DReaderType.None;
			var readDataMatrix = false;
			var readQr = false;
			var readMicroQr = false;
			var readAztec = false;
			var readPdf417 = false;
			var readPatchCode = false;
			var types = config.Types;
			for (int i = 0, length0 = types.Count; i < length0; i++)
			{
				var type = types[i];
				switch (type)
				{
					case BarcodeType.DataMatrix:
						readDataMatrix = true;
						break;
					case BarcodeType.Qr:
						readQr = true;
						break;
					case BarcodeType.MicroQr:
						readMicroQr = true;
						break;
					case BarcodeType.Aztec:
						readAztec = true;
						break;
					case BarcodeType.Pdf417:
						readPdf417 = true;
						break;
					case BarcodeType.PatchCode:
						readPatchCode = true;
						break;
					case BarcodeType.Code128:
						typesOneD |= Barcode1DReaderType.Code128;
						break;
					case BarcodeType.CODE93:
						typesOneD |= Barcode1DReaderType.Code93;
						break;
					case BarcodeType.Code39:
						typesOneD |= Barcode1DReaderType.Code39;
						break;
					case BarcodeType.Interleaved2of5:
						typesOneD |= Barcode1DReaderType.ITF;
						break;
					case BarcodeType.EAN13:
						typesOneD |= Barcode1DReaderType.EAN13;
						break;
					case BarcodeType.EAN8:
						typesOneD |= Barcode1DReaderType.EAN8;
						break;
					case BarcodeType.UPCA:
						typesOneD |= Barcode1DReaderType.UPCA;
						break;
					case BarcodeType.UPCE:
						typesOneD |= Barcode1DReaderType.UPCE;
						break;
					case BarcodeType.ADD2:
						typesOneD |= Barcode1DReaderType.AddOn2;
						break;
					case BarcodeType.ADD5:
						typesOneD |= Barcode1DReaderType.AddOn5;
						break;
					case BarcodeType.Codabar:
						typesOneD |= Barcode1DReaderType.CodaBar;
						break;
					case BarcodeType.GS1128:
						typesOneD |= Barcode1DReaderType.GS1128;
						break;
					case BarcodeType.GS1DataBar:
						typesOneD |= Barcode1DReaderType.GS1DataBar;
						break;
					case BarcodeType.GS1DataBarLimited:
						typesOneD |= Barcode1DReaderType.GS1DataBarLimited;
						break;
					case BarcodeType.GS1DataBarExpanded:
						typesOneD |= Barcode1DReaderType.GS1DataBarExpanded;
						break;
					case BarcodeType.ISBN:
						typesOneD |= Barcode1DReaderType.ISBN;
						break;
					case BarcodeType.ISSN:
						typesOneD |= Barcode1DReaderType.ISSN;
						break;
					default:
						// A type with no case here throws, so the whole configuration is rejected
						// rather than the type being ignored.
						throw new GdPictureException("Invalid barcode type " + types[i]);
				}
			}

			return new BarcodeReader(gdImaging,	regex, config.Mode,	typesOneD, readDataMatrix, readQr, readMicroQr, readAztec, readPdf417, readPatchCode);
		}

	}
}
