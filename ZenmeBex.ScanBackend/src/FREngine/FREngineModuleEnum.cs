/*
 * Enumerates engine modules, from image support, export and recognition to per-language pattern
 * sets, as an embedded COM enumeration with implicit values 0 to 10.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    [TypeIdentifier("12000000-0000-1056-976E-008048D53AE3", "FREngine.FREngineModuleEnum")]
    public enum FREngineModuleEnum
    {
        FREM_ImageSupport,
        FREM_Export,
        FREM_Recognizer,
        FREM_RecognizerHP,
        FREM_PDF,
        FREM_FREngineProcessor,
        FREM_ChineseTraditionalPatterns,
        FREM_ChineseSimplifiedPatterns,
        FREM_JapanesePatterns,
        FREM_KoreanPatterns,
        FREM_EuropeanPatterns,
    }
}
