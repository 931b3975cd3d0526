/*
 * Names the layer a block lies on, as an embedded COM enumeration with values 0 to 3.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    [TypeIdentifier("12000000-0000-1056-976E-008048D53AE3", "FREngine.BlockLayerTypeEnum")]
    public enum BlockLayerTypeEnum
    {
        BLT_Unknown,
        BLT_Background,
        BLT_Foreground,
        BLT_Hidden,
    }
}
