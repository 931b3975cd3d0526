/*
 * Describes how a form field is marked, from plain or underlined text to framed, boxed and comb
 * layouts, with implicit values 0 to 7.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    [TypeIdentifier("12000000-0000-1056-976E-008048D53AE3", "FREngine.FieldMarkingTypeEnum")]
    public enum FieldMarkingTypeEnum
    {
        FMT_SimpleText,
        FMT_UnderlinedText,
        FMT_TextInFrame,
        FMT_GrayBoxes,
        FMT_CharBoxSeries,
        FMT_SimpleComb,
        FMT_CombInFrame,
        FMT_PartitionedFrame,
    }
}
