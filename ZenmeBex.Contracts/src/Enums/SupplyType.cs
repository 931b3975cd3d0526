/*
 * Supply kinds numbered by position from Undefined (0) to CleaningUnit (18). Adding a member in
 * the middle renumbers all the members after it.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum SupplyType
    {
        Undefined,

        Other,

        Unknown,

        Toner,

        WasteToner,

        Ink,

        InkCartridge,

        InkRibbon,

        WasteInk,

        Opc,

        Developer,

        FuserOil,

        SolidWax,

        RibbonWax,

        WasteWax,

        U1,

        U2,

        U3,

        CleaningUnit
    }
}
