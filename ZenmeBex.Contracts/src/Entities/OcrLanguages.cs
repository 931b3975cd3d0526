/*
 * OCR recognition languages, marked LocalizableEnum, numbered by position from English (0) to
 * PortugueseBrazilian (45). The explicit values at the end continue that count.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum OcrLanguages
    {
        /// <summary>
        /// English is 0, so it is the value an unset field of this type holds.
        /// </summary>
        English,

        Bulgarian,

        Croatian,

        Czech,

        Danish,

        Estonian,

        Finnish,

        French,

        Irish,

        Italian,

        Lithuanian,

        Latvian,

        Hungarian,

        Maltese,

        Norwegian,

        German,

        Dutch,

        Polish,

        PortugueseStandard,

        Romanian,

        Russian,

        Greek,

        Slovak,

        Slovenian,

        Spanish,

        Swedish,

        SerbianCyrillic,

        SerbianLatin,

        Arabic,

        Turkish,

        Albanian,

        Macedonian,

        Ukrainian,

        Afrikaans,

        Kongo,

        Malagasy,

        Ruanda,

        Rundi,

        Sotho,

        Somali,

        Swahili,

        Swazi,

        Tswana,

        Xhosa,

        Zulu,

        /// <summary>
        /// PortugueseBrazilian is implicitly 45, so zh_CN = 46 below follows directly after it.
        /// </summary>
        PortugueseBrazilian,

        // Languages the scan back end's OCR (001) also knows.
        zh_CN = 46,

        zh_TW = 47
    }
}
