/*
 * Internal list of named text conversions. No member has an explicit value, so each takes its
 * position from 0 (ASCII2Hex is 0). Inserting or reordering a member renumbers every member after
 * it, which changes any stored numeric value.
 */
namespace ZenmeBex.Contracts.Conversion
{
    internal enum Convertors
    {
        ASCII2Hex,

        BinaryAnd,

        Const,

        Dec2Hex,

        DecimalAdd,

        DecimalAnd,

        DecValue2Hex,

        Hex2ASCII,

        Hex2Dec,

        Hex2DecValue,

        Hex2Oct,

        HexAdd,

        HexAnd,

        Identity,

        LeftAppend,

        LeftCut,

        LeftHexShift,

        LeftPadding,

        LeftShift,

        LeftStrip,

        LowerCase,

        LRC,

        Oct2Hex,

        Replace,

        Reverse2,

        Reverse,

        RightAppend,

        RightCut,

        RightHexShift,

        RightPadding,

        RightShift,

        RightStrip,

        Substring,

        SignReverse,

        Swap12785634,

        SwapPair,

        UpperCase
    }
}
