using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;
using System;
using System.Collections.Generic;

namespace ZenmeBex.Ocr.Core.Export
{
    /// <summary>
    /// Exports documents to text files/word files.
    /// </summary>
    public class TextExporter : IExporter
    {
        private readonly ResultBuilder _resultBuilder;
        private readonly bool _saveWord;
        private readonly bool _keepLineBreaks;
        private readonly OCROutputTextFormat _encoding;
        private readonly GdPictureOCR _gdOcr;

        private readonly List<string> _resultIds;

        private TextExporter(ResultBuilder resultBuilder, bool saveWord, TextFormatSettings settings, GdPictureOCR gdOcr)
        {
            _resultBuilder = resultBuilder;
            _saveWord = saveWord;
            _gdOcr = gdOcr;
            _resultIds = new List<string>();

            // With no settings, line breaks are kept and the output is UTF-8.
            if (settings == null)
            {
                _keepLineBreaks = true;
                _encoding = OCROutputTextFormat.UTF8;
                return;
            }
            // Default to true
            _keepLineBreaks = settings.KeepLineBreaks == null || settings.KeepLineBreaks.Value;
            switch (settings.Encoding)
            {
                case TextEncoding.Utf8:
                    _encoding = OCROutputTextFormat.UTF8;
                    break;
                case TextEncoding.Utf16:
                    _encoding = OCROutputTextFormat.UTF16;
                    break;
                // Only UTF-8 and UTF-16 are mapped. Any other TextEncoding value fails at
                // construction rather than at save time.
                default:
                    throw new NotSupportedException("Unknown encoding " + settings.Encoding.ToString());
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TextExporter"/> class.
        /// </summary>
        /// <param name="resultBuilder">The result builder.</param>
        /// <param name="saveWord">Whether to save result as word file instead of text file.</param>
        /// <param name="settings">Text format settings.</param>
        /// <param name="tessdataPath">The folder with the required tesseract files.</param>
        /// <param name="languages">Languages of file.</param>
        /// <returns>A text exporter.</returns>
        /// <exception cref="NotSupportedException">Language not supported.</exception>
        /// <exception cref="GdPictureException">GdPicture error: Failed to add OCR language.</exception>
        public static TextExporter Create(ResultBuilder resultBuilder, bool saveWord, TextFormatSettings settings, string tessdataPath, string languages)
        {
            // Null and empty strings are both rejected, so the OCR engine is always given at least
            // one language to add.
            if (string.IsNullOrEmpty(languages))
            {
                throw new ArgumentNullException(nameof(languages));
            }
            var gdOcr = new GdPictureOCR
            {
                ResourceFolder = tessdataPath,
                EnableOrientationDetection = false,
            };
            // The OCR object is disposed if any language fails to parse or add, or if the
            // constructor throws on an unknown encoding. Without this it would leak, because the
            // caller never receives it.
            try
            {
                ParseLanguages(languages, gdOcr);
                return new TextExporter(resultBuilder, saveWord, settings, gdOcr);
            }
            catch
            {
                gdOcr.Dispose();
                throw;
            }
        }

        /// <inheritdoc />
        public void AddPage(int imageId)
        {
            GdPictureExtensions.Assert(_gdOcr.SetImage(imageId), "Failed to add image. Error: {0}");
            // RunOCR returns an id for this page's result and keeps the result inside the OCR
            // engine until it is released. The id is recorded after the status check, so a failed
            // page leaves no id in the list for the next save.
            var resultId = _gdOcr.RunOCR();
            GdPictureExtensions.AssertStatus(_gdOcr, "Failed to run OCR for page. Error: {0}");
            _resultIds.Add(resultId);
        }

        /// <inheritdoc />
        public string SaveAndReset()
        {
            string resultPath;
            GdPictureStatus saveStatus;
            if (_saveWord)
            {
                // The path is taken from the builder at save time, so each file is named for the
                // document being completed.
                resultPath = _resultBuilder.GetCurrentPath(".docx");
                saveStatus = _gdOcr.SaveAsDOCX(_resultIds, resultPath, _keepLineBreaks);
            }
            else
            {
                resultPath = _resultBuilder.GetCurrentPath(".txt");
                saveStatus = _gdOcr.SaveAsText(_resultIds, resultPath, _encoding, _keepLineBreaks);
            }
            // The id list is cleared before the save status is checked. A failed save therefore
            // still starts the next document empty instead of repeating the same pages.
            _resultIds.Clear();
            GdPictureExtensions.Assert(saveStatus, "Failed to save document. Error: {0}");
            // Releasing happens only after a successful save. If the save throws, the results stay
            // held until the next successful save or Dispose releases them.
            GdPictureExtensions.Assert(_gdOcr.ReleaseOCRResults(), "Failed to release OCR results. Error: {0}");
            return resultPath;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Return values are ignored here so that Dispose never throws. Release and dispose
            // both run even when no results are pending.
            _gdOcr.ReleaseOCRResults();
            _gdOcr.Dispose();
        }

        /// <summary>
        /// Parses 3-letter ISO 639-2 language codes to OCRLanguages.
        /// </summary>
        /// <param name="languages">The languages.</param>
        /// <param name="gdOcr">The open gdPicture object.</param>
        /// <exception cref="NotSupportedException">The language is not supported.</exception>
        public static void ParseLanguages(string languages, GdPictureOCR gdOcr)
        {
            // Codes are joined with '+', as in "eng+deu", which adds English and then German.
            // Empty segments such as "eng++deu" or a trailing '+' are skipped. If every segment is
            // empty, no language is added.
            var arr = languages.Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
            var arrLength = arr.Length;
            for (var i = 0; i < arrLength; i++)
            {
                var language = Convert(arr[i]);
                GdPictureExtensions.Assert(gdOcr.AddLanguage(language), "Failed to add OCR language. Error: {0}");
            }
        }

        private static OCRLanguage Convert(string value)
        {
            // Matching ignores surrounding whitespace and case, so " ENG " maps the same as "eng".
            switch (value.Trim().ToLowerInvariant())
            {
                case "afr": return OCRLanguage.afr; // Afrikaans
                case "amh": return OCRLanguage.amh; // Amharic
                case "ara": return OCRLanguage.ara; // Arabic
                case "asm": return OCRLanguage.asm; // Assamese
                case "aze": return OCRLanguage.aze; // Azerbaijani
                case "aze_cyrl": return OCRLanguage.aze_cyrl; // Azerbaijani - Cyrillic
                case "bel": return OCRLanguage.bel; // Belarusian
                case "ben": return OCRLanguage.ben; // Bengali
                case "bod": return OCRLanguage.bod; // Tibetan
                case "bos": return OCRLanguage.bos; // Bosnian
                case "bul": return OCRLanguage.bul; // Bulgarian
                case "cat": return OCRLanguage.cat; // Catalan; Valencian
                case "ceb": return OCRLanguage.ceb; // Cebuano
                case "ces": return OCRLanguage.ces; // Czech
                case "chi_sim": return OCRLanguage.chi_sim; // Chinese - Simplified
                case "chi_tra": return OCRLanguage.chi_tra; // Chinese - Traditional
                case "chr": return OCRLanguage.chr; // Cherokee
                case "cym": return OCRLanguage.cym; // Welsh
                case "dan": return OCRLanguage.dan; // Danish
                case "deu": return OCRLanguage.deu; // German
                case "dzo": return OCRLanguage.dzo; // Dzongkha
                case "ell": return OCRLanguage.ell; // Greek, Modern (!= ancient)
                case "eng": return OCRLanguage.eng; // English
                case "epo": return OCRLanguage.epo; // Esperanto
                case "est": return OCRLanguage.est; // Estonian
                case "eus": return OCRLanguage.eus; // Basque
                case "fas": return OCRLanguage.fas; // Farsi
                case "fin": return OCRLanguage.fin; // Finnish
                case "fra": return OCRLanguage.fra; // French
                case "frk": return OCRLanguage.frk; // German - Fraktur
                case "gle": return OCRLanguage.gle; // Irish
                case "glg": return OCRLanguage.glg; // Galician
                case "grc": return OCRLanguage.grc; // Greek, Ancient (!= modern)
                case "guj": return OCRLanguage.guj; // Gujarati
                case "hat": return OCRLanguage.hat; // Haitian; Haitian Creole
                case "heb": return OCRLanguage.heb; // Hebrew
                case "hin": return OCRLanguage.hin; // Hindi
                case "hrv": return OCRLanguage.hrv; // Croatian
                case "hun": return OCRLanguage.hun; // Hungarian
                case "iku": return OCRLanguage.iku; // Inuktitut
                case "ind": return OCRLanguage.ind; // Indonesian
                case "isl": return OCRLanguage.isl; // Icelandic
                case "ita": return OCRLanguage.ita; // Italian
                case "ita_old": return OCRLanguage.ita_old; // Italian - Old
                case "jav": return OCRLanguage.jav; // Javanese
                case "jpn": return OCRLanguage.jpn; // Japanese
                case "kan": return OCRLanguage.kan; // Kannada
                case "kat": return OCRLanguage.kat; // Georgian
                case "kat_old": return OCRLanguage.kat_old; // Georgian - Old
                case "kaz": return OCRLanguage.kaz; // Kazakh
                case "khm": return OCRLanguage.khm; // Central Khmer
                case "kir": return OCRLanguage.kir; // Kirghiz; Kyrgyz
                case "kor": return OCRLanguage.kor; // Korean
                case "kmr": return OCRLanguage.kmr; // Kurdish
                case "lao": return OCRLanguage.lao; // Lao
                case "lat": return OCRLanguage.lat; // Latin
                case "lav": return OCRLanguage.lav; // Latvian
                case "lit": return OCRLanguage.lit; // Lithuanian
                case "mal": return OCRLanguage.mal; // Malayalam
                case "mar": return OCRLanguage.mar; // Marathi
                case "mkd": return OCRLanguage.mkd; // Macedonian
                case "mlt": return OCRLanguage.mlt; // Maltese
                case "msa": return OCRLanguage.msa; // Malay
                case "mya": return OCRLanguage.mya; // Burmese
                case "nep": return OCRLanguage.nep; // Nepali
                case "nld": return OCRLanguage.nld; // Dutch; Flemish
                case "nor": return OCRLanguage.nor; // Norwegian
                case "ori": return OCRLanguage.ori; // Oriya
                case "osd": return OCRLanguage.osd; // Orientation and script detection
                case "pan": return OCRLanguage.pan; // Panjabi; Punjabi
                case "pol": return OCRLanguage.pol; // Polish
                case "por": return OCRLanguage.por; // Portuguese
                case "pus": return OCRLanguage.pus; // Pushto; Pashto
                case "ron": return OCRLanguage.ron; // Romanian; Moldavian; Moldovan
                case "rus": return OCRLanguage.rus; // Russian
                case "san": return OCRLanguage.san; // Sanskrit
                case "sin": return OCRLanguage.sin; // Sinhala; Sinhalese
                case "slk": return OCRLanguage.slk; // Slovak
                case "slv": return OCRLanguage.slv; // Slovenian
                case "spa": return OCRLanguage.spa; // Spanish; Castilian
                case "spa_old": return OCRLanguage.spa_old; // Spanish; Castilian - Old
                case "sqi": return OCRLanguage.sqi; // Albanian
                case "srp": return OCRLanguage.srp; // Serbian
                case "srp_latn": return OCRLanguage.srp_latn; // Serbian - Latin
                case "swa": return OCRLanguage.swa; // Swahili
                case "swe": return OCRLanguage.swe; // Swedish
                case "syr": return OCRLanguage.syr; // Syriac
                case "tam": return OCRLanguage.tam; // Tamil
                case "tel": return OCRLanguage.tel; // Telugu
                case "tgk": return OCRLanguage.tgk; // Tajik
                case "tgl": return OCRLanguage.tgl; // Tagalog
                case "tha": return OCRLanguage.tha; // Thai
                case "tir": return OCRLanguage.tir; // Tigrinya
                case "tur": return OCRLanguage.tur; // Turkish
                case "uig": return OCRLanguage.uig; // Uighur; Uyghur
                case "ukr": return OCRLanguage.ukr; // Ukrainian
                case "urd": return OCRLanguage.urd; // Urdu
                case "uzb": return OCRLanguage.uzb; // Uzbek
                case "uzb_cyrl": return OCRLanguage.uzb_cyrl; // Uzbek - Cyrillic
                case "vie": return OCRLanguage.vie; // Vietnamese
                case "yid": return OCRLanguage.yid; // Yiddish

                // Vertical variants map to the same engine language as their horizontal forms.
                // Text direction is not chosen through this setting.
                case "chi_sim_vert": return OCRLanguage.chi_sim; // Chinese - Simplified - Vertical
                case "chi_tra_vert": return OCRLanguage.chi_tra; // Chinese - Traditional - Vertical
                case "jpn_vert": return OCRLanguage.jpn; // Japanese - Vertical
                case "kor_vert": return OCRLanguage.kor; // Korean - Vertical

                // Recognised codes with no engine language fail with NotSupportedException. Any
                // other text fails with GdPictureException. Callers can use the exception type to
                // tell "known but unavailable" from "unrecognised".
                case "bre": // Breton
                case "equ": // Math / equation detection module
                case "cos": // Corsican
                case "dan_frak": // Danish - Fraktur (contrib)
                case "deu_frak": // German - Fraktur (contrib)
                case "div": // Dhivehi
                case "enm": // English, Middle (1100-1500) (contrib)
                case "fao": // Faroese
                case "fil": // Filipino (old - Tagalog)
                case "frm": // French, Middle (ca. 1400-1600) (contrib)
                case "fry": // Western Frisian
                case "gla": // Scottish Gaelic
                case "hye": // Armenian
                case "ltz": // Luxembourgish
                case "mon": // Mongolian
                case "mri": // Maori
                case "oci": // Occitan (post 1500)
                case "que": // Quechua
                case "snd": // Sindhi
                case "slk_frak": // Slovak - Fraktur (contrib)
                case "sun": // Sundanese
                case "tat": // Tatar
                case "ton": // Tonga
                case "yor":/* Yoruba*/ throw new NotSupportedException("Language not supported: " + value);
                default: throw new GdPictureException("Unknown language " + value);
            }
        }
    }
}
