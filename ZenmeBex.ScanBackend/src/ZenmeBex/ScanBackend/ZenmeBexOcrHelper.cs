/*
 * Converts the application's scan settings into the OCR engine's model types through extension
 * methods named ToTesseract: PDF/A kind, output format, language, separation, image enhancements,
 * zones and barcode types. ToZenmeBex maps engine barcode types back. Each method is a stateless
 * switch or object initializer, so the calls can be made in any order. Unmapped values fall back
 * to a default (PdfFormat.Default, OutputFormat.Pdf, "eng", SeparationType.None, ZoneType.Text,
 * BarcodeType.Unknown); only the barcode conversion toward the engine returns null instead.
 */
using NLog;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using System;
using ZenmeBex.Storage;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.ScanBackend
{
    public static class ZenmeBexOcrHelper
    {
        /// <summary>
        /// The return type is nullable, but every branch, including the default, returns an enum
        /// value, so this overload never yields null.
        /// </summary>
        public static PdfFormat? ToTesseract(this PdfaType type)
        {
            switch (type)
            {
                case PdfaType.PDFA_NORMAL:
                    return PdfFormat.PdfA;
                case PdfaType.PDFA_DIGGI_1:
                    return PdfFormat.DIGGI_1;
                case PdfaType.PDFA_DIGGI:
                    return PdfFormat.DIGGI;
                case PdfaType.PDFA_AS_1:
                    return PdfFormat.ArchiSafe_1;
                case PdfaType.PDFA_AS:
                    return PdfFormat.ArchiSafe;
                case PdfaType.PDFA_DIGGI_SB1:
                    return PdfFormat.DiggiSB1;
                default:
                    // Any PdfaType without a case, rather than only PDFA_NORMAL, lands here and
                    // gets PdfFormat.Default.
                    return PdfFormat.Default;
            }
        }

        /// <summary>
        /// Unlisted formats fall back to plain Pdf. Both searchable PDF variants collapse to
        /// OutputFormat.SearchablePdf, so the engine cannot tell them apart afterwards.
        /// </summary>
        public static OutputFormat ToTesseract(this Format format)
        {
            // Example: Format.OdPdf and Format.B_SearchablePdfNoImages both give SearchablePdf,
            // OdPdfA gives ImagePlusTxt, B_Searchable gives ImageTxt, and OdPdfC is the only case
            // giving PdfMrc.
            switch (format)
            {
                case Format.Pdf:
                    return OutputFormat.Pdf;
                case Format.B_SearchablePdfNoImages:
                case Format.OdPdf:
                    return OutputFormat.SearchablePdf;
                case Format.OdPdfA:
                    return OutputFormat.ImagePlusTxt;
                case Format.B_Searchable:
                    return OutputFormat.ImageTxt;
                case Format.OdPdfC:
                    return OutputFormat.PdfMrc;
                default:
                    return OutputFormat.Pdf;
            }
        }

        /// <summary>
        /// Only plain Pdf and the two searchable PDF formats count here; OdPdfA and OdPdfC return
        /// false even though their names mention PDF.
        /// </summary>
        public static bool IsPdf(this Format format)
        {
            // The three formats accepted here are exactly those with an explicit case mapping to
            // OutputFormat.Pdf or SearchablePdf in ToTesseract(Format); an unlisted format still
            // becomes OutputFormat.Pdf there through the default branch, yet returns false here.
            return format == Format.Pdf || format == Format.B_SearchablePdfNoImages || format == Format.OdPdf;
        }

        /// <summary>
        /// Returns the engine's language code string. Both Portuguese variants give "por", so the
        /// distinction between them is lost. Serbian is split into "srp" for Cyrillic and
        /// "srp_latn" for Latin. Any language without a case falls back to "eng".
        /// </summary>
        public static string ToTesseract(this OcrLanguages lang)
        {
            switch (lang)
            {
                case OcrLanguages.Bulgarian:
                    return "bul";
                case OcrLanguages.Croatian:
                    return "hrv";
                case OcrLanguages.Czech:
                    return "ces";
                case OcrLanguages.Danish:
                    return "dan";
                case OcrLanguages.Estonian:
                    return "est";
                case OcrLanguages.Finnish:
                    return "fin";
                case OcrLanguages.French:
                    return "fra";
                case OcrLanguages.Irish:
                    return "gle";
                case OcrLanguages.Italian:
                    return "ita";
                case OcrLanguages.Lithuanian:
                    return "lit";
                case OcrLanguages.Latvian:
                    return "lav";
                case OcrLanguages.Hungarian:
                    return "hun";
                case OcrLanguages.Maltese:
                    return "mlt";
                case OcrLanguages.Norwegian:
                    return "nor";
                case OcrLanguages.German:
                    return "deu";
                case OcrLanguages.Dutch:
                    return "nld";
                case OcrLanguages.Polish:
                    return "pol";
                case OcrLanguages.PortugueseStandard:
                    return "por";
                case OcrLanguages.Romanian:
                    return "ron";
                case OcrLanguages.Russian:
                    return "rus";
                case OcrLanguages.Greek:
                    return "ell";
                case OcrLanguages.Slovak:
                    return "slk";
                case OcrLanguages.Slovenian:
                    return "slv";
                case OcrLanguages.Spanish:
                    return "spa";
                case OcrLanguages.Swedish:
                    return "swe";
                case OcrLanguages.SerbianCyrillic:
                    return "srp";
                case OcrLanguages.SerbianLatin:
                    return "srp_latn";
                case OcrLanguages.Arabic:
                    return "ara";
                case OcrLanguages.Turkish:
                    return "tur";
                case OcrLanguages.Albanian:
                    return "sqi";
                case OcrLanguages.Macedonian:
                    return "mkd";
                case OcrLanguages.Ukrainian:
                    return "ukr";
                case OcrLanguages.Afrikaans:
                    return "afr";
                case OcrLanguages.Swahili:
                    return "swa";
                case OcrLanguages.PortugueseBrazilian:
                    return "por";
                case OcrLanguages.zh_CN:
                    // The Chinese entries return two codes joined by '+' in one string, the form
                    // Tesseract uses to load several language models at once.
                    return "chi_sim+chi_sim_vert";
                case OcrLanguages.zh_TW:
                    return "chi_tra+chi_tra_vert";
                default:
                    return "eng";
            }
        }

        /// <summary>
        /// The split type comes from ToTesseract(SeparateMode). The page count is copied only when
        /// that type is PageCount; for other types this method leaves PageCount unset. A null
        /// settings argument throws NullReferenceException at the first property access, since the
        /// extension call itself does not check it.
        /// </summary>
        public static ZenmeBex.Ocr.Model.SeparationSettings ToTesseract(this ZenmeBex.Contracts.Dto.SeparationSettings settings)
        {
            var type = ToTesseract(settings.Separation);
            var set = new ZenmeBex.Ocr.Model.SeparationSettings { Type = type };
            // The test is on the converted type, but NumberOfPages is the only mode that maps to
            // PageCount, so only that mode reaches this branch.
            if (type == SeparationType.PageCount)
            {
                set.PageCount = settings.SeparationNumberOfPages;
            }
            // The separator page is deleted only for barcode splitting and only when
            // RemovePageWithBarcode is set. Other split types never delete it.
            set.DeletePage = type == SeparationType.Barcode && settings.RemovePageWithBarcode;
            return set;
        }

        /// <summary>
        /// Only UseOcr turns on blank-page removal; every other RemoveBlankPagesType value
        /// leaves it off.
        /// </summary>
        public static InputEnhancement ToTesseract(this ImageEnhancements enhancements)
        {
            // The other five flags are copied one to one, for example Deskewing to Deskew and
            // Despeckling to Despeckle. A new InputEnhancement is built on every call.
            return new InputEnhancement { DetectOrientation = enhancements.OrientationDetection, Deskew = enhancements.Deskewing, Despeckle = enhancements.Despeckling, RemoveBorders = enhancements.RemoveBorders, RemovePunchHoles = enhancements.RemovePunchHoles, RemoveBlankPages = enhancements.RemoveBlankPages == RemoveBlankPagesType.UseOcr };
        }

        /// <summary>
        /// OneDocument and any unlisted mode both map to SeparationType.None, so callers cannot
        /// tell them apart from the result.
        /// </summary>
        public static SeparationType ToTesseract(this SeparateMode mode)
        {
            switch (mode)
            {
                case SeparateMode.BatchSeparation: return SeparationType.BatchSeparation;
                case SeparateMode.Barcode: return SeparationType.Barcode;
                case SeparateMode.OneDocument: return SeparationType.None;
                case SeparateMode.NumberOfPages: return SeparationType.PageCount;
                default: return SeparationType.None;
            }
        }

        /// <summary>
        /// Copies the zone's name, geometry, type and filter, with the filter used as the zone's
        /// Regex. It then turns the page number into a page selector: -1, 0 and 1 are special
        /// codes, and any other value is a literal page number.
        /// </summary>
        public static ZoneSettings ToZoneSettings(this OcrZone zone)
        {
            // The geometry is cast to float for the engine model. zone.Type goes through
            // ToTesseract(OcrZoneType), so every type except Barcode becomes a Text zone.
            var set = new ZoneSettings { Id = zone.Name, CoordX = (float)zone.Left, CoordY = (float)zone.Top, SizeX = (float)zone.Width, SizeY = (float)zone.Height, Type = zone.Type.ToTesseract(), Regex = zone.Filter };
            // -1 means the first page, 0 the last page and 1 the separation sheet, so page one can
            // never be requested as a plain predefined number.
            switch (zone.Page)
            {
                case -1:
                    set.Pages = SettingsPages.First;
                    break;
                case 0:
                    set.Pages = SettingsPages.Last;
                    break;
                case 1:
                    set.Pages = SettingsPages.SEPARATION_SHEET;
                    break;
                default:
                    set.Pages = SettingsPages.Predefined;
                    // Every other value becomes a one-item list, including negatives such as -2.
                    // For example, Page 5 gives Predefined with PageNumbers [5].
                    set.PageNumbers = new System.Collections.Generic.List<int> { zone.Page };
                    break;
            }
            return set;
        }

        /// <summary>
        /// Only Barcode becomes ZoneType.Barcode. String, AREAOCR, AREABARCODE and any unlisted
        /// type all share the Text result, so AREABARCODE zones reach the engine as Text zones.
        /// </summary>
        public static ZoneType ToTesseract(this OcrZoneType type)
        {
            switch (type)
            {
                case OcrZoneType.Barcode:
                    return ZoneType.Barcode;
                case OcrZoneType.String:
                case OcrZoneType.AREAOCR:
                case OcrZoneType.AREABARCODE:
                default:
                    return ZoneType.Text;
            }
        }

        /// <summary>
        /// Most kinds map one to one. Renamed pairs include Interleaved25 to Interleaved2of5,
        /// QRCode to Qr, PDF417 to Pdf417 and UCC128 to GS1128. The return type is nullable because
        /// contract types without an engine counterpart get null.
        /// </summary>
        public static ZenmeBex.Ocr.Model.BarcodeType? ToTesseract(this ZenmeBex.Contracts.Entities.BarcodeType type)
        {
            switch (type)
            {
                case ZenmeBex.Contracts.Entities.BarcodeType.Aztec:
                    return ZenmeBex.Ocr.Model.BarcodeType.Aztec;
                case ZenmeBex.Contracts.Entities.BarcodeType.Codabar:
                    return ZenmeBex.Ocr.Model.BarcodeType.Codabar;
                case ZenmeBex.Contracts.Entities.BarcodeType.Code128:
                    return ZenmeBex.Ocr.Model.BarcodeType.Code128;
                case ZenmeBex.Contracts.Entities.BarcodeType.Code39:
                    return ZenmeBex.Ocr.Model.BarcodeType.Code39;
                case ZenmeBex.Contracts.Entities.BarcodeType.Code93:
                    return ZenmeBex.Ocr.Model.BarcodeType.CODE93;
                case ZenmeBex.Contracts.Entities.BarcodeType.DataMatrix:
                    return ZenmeBex.Ocr.Model.BarcodeType.DataMatrix;
                case ZenmeBex.Contracts.Entities.BarcodeType.EAN13:
                    return ZenmeBex.Ocr.Model.BarcodeType.EAN13;
                case ZenmeBex.Contracts.Entities.BarcodeType.EAN8:
                    return ZenmeBex.Ocr.Model.BarcodeType.EAN8;
                case ZenmeBex.Contracts.Entities.BarcodeType.Interleaved25:
                    return ZenmeBex.Ocr.Model.BarcodeType.Interleaved2of5;
                case ZenmeBex.Contracts.Entities.BarcodeType.MAXICODE:
                    return ZenmeBex.Ocr.Model.BarcodeType.MAXICODE;
                case ZenmeBex.Contracts.Entities.BarcodeType.PDF417:
                    return ZenmeBex.Ocr.Model.BarcodeType.Pdf417;
                case ZenmeBex.Contracts.Entities.BarcodeType.QRCode:
                    return ZenmeBex.Ocr.Model.BarcodeType.Qr;
                case ZenmeBex.Contracts.Entities.BarcodeType.UPCA:
                    return ZenmeBex.Ocr.Model.BarcodeType.UPCA;
                case ZenmeBex.Contracts.Entities.BarcodeType.UPCE:
                    return ZenmeBex.Ocr.Model.BarcodeType.UPCE;
                case ZenmeBex.Contracts.Entities.BarcodeType.UPC_EAN_EXTENSION:
                    return ZenmeBex.Ocr.Model.BarcodeType.UPC_EAN_EXTENSION;
                // The two enums name this kind differently (UPC_EAN_UPC_E here, UPC_EAN in the
                // engine), and ToZenmeBex maps it back.
                case ZenmeBex.Contracts.Entities.BarcodeType.UPC_EAN_UPC_E:
                    return ZenmeBex.Ocr.Model.BarcodeType.UPC_EAN;
                case ZenmeBex.Contracts.Entities.BarcodeType.UCC128:
                    return ZenmeBex.Ocr.Model.BarcodeType.GS1128;
                default:
                    // This includes the contract's Unknown value, which has no case here.
                    // ToZenmeBex, the reverse direction, never returns null.
                    return null;
            }
        }

        /// <summary>
        /// Inverse of ToTesseract(BarcodeType). Each of the 17 engine types listed maps back to the
        /// contract type it came from, so a round trip returns the starting value for those kinds.
        /// Any other engine type becomes Unknown rather than null.
        /// </summary>
        public static ZenmeBex.Contracts.Entities.BarcodeType ToZenmeBex(this ZenmeBex.Ocr.Model.BarcodeType type)
        {
            switch (type)
            {
                case ZenmeBex.Ocr.Model.BarcodeType.Aztec:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Aztec;
                case ZenmeBex.Ocr.Model.BarcodeType.Codabar:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Codabar;
                case ZenmeBex.Ocr.Model.BarcodeType.Code128:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Code128;
                case ZenmeBex.Ocr.Model.BarcodeType.Code39:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Code39;
                case ZenmeBex.Ocr.Model.BarcodeType.CODE93:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Code93;
                case ZenmeBex.Ocr.Model.BarcodeType.DataMatrix:
                    return ZenmeBex.Contracts.Entities.BarcodeType.DataMatrix;
                case ZenmeBex.Ocr.Model.BarcodeType.EAN13:
                    return ZenmeBex.Contracts.Entities.BarcodeType.EAN13;
                case ZenmeBex.Ocr.Model.BarcodeType.EAN8:
                    return ZenmeBex.Contracts.Entities.BarcodeType.EAN8;
                case ZenmeBex.Ocr.Model.BarcodeType.Interleaved2of5:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Interleaved25;
                case ZenmeBex.Ocr.Model.BarcodeType.MAXICODE:
                    return ZenmeBex.Contracts.Entities.BarcodeType.MAXICODE;
                case ZenmeBex.Ocr.Model.BarcodeType.Pdf417:
                    return ZenmeBex.Contracts.Entities.BarcodeType.PDF417;
                case ZenmeBex.Ocr.Model.BarcodeType.Qr:
                    return ZenmeBex.Contracts.Entities.BarcodeType.QRCode;
                case ZenmeBex.Ocr.Model.BarcodeType.UPCA:
                    return ZenmeBex.Contracts.Entities.BarcodeType.UPCA;
                case ZenmeBex.Ocr.Model.BarcodeType.UPCE:
                    return ZenmeBex.Contracts.Entities.BarcodeType.UPCE;
                case ZenmeBex.Ocr.Model.BarcodeType.UPC_EAN_EXTENSION:
                    return ZenmeBex.Contracts.Entities.BarcodeType.UPC_EAN_EXTENSION;
                case ZenmeBex.Ocr.Model.BarcodeType.UPC_EAN:
                    return ZenmeBex.Contracts.Entities.BarcodeType.UPC_EAN_UPC_E;
                case ZenmeBex.Ocr.Model.BarcodeType.GS1128:
                    return ZenmeBex.Contracts.Entities.BarcodeType.UCC128;
                default:
                    return ZenmeBex.Contracts.Entities.BarcodeType.Unknown;
            }
        }
    }
}
