/*
 * Names the kinds of block a layout can hold, as reported by IBlock.Type, with implicit values 0
 * to 9 in declaration order.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    [TypeIdentifier("12000000-0000-1056-976E-008048D53AE3", "FREngine.BlockTypeEnum")]
    public enum BlockTypeEnum
    {
        BT_Text,
        BT_RasterPicture,
        BT_Table,
        BT_Barcode,
        BT_Checkmark,
        BT_CheckmarkGroup,
        BT_VectorPicture,
        BT_Separator,
        BT_SeparatorGroup,
        BT_AutoAnalysis,
    }
}
