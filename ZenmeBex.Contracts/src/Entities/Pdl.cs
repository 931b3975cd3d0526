using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Numbers are set explicitly so that stored values stay fixed.
    /// </summary>
    [LocalizableEnum]
    public enum Pdl
    {
        Unknown = 0,

        Xps = 1,

        Pdf = 2,

        Pclxl = 3,

        Pcl5 = 4,

        Ps3 = 5,

        TiffG4 = 6,

        // A file printed from a connector as it was downloaded (016 Api/ConnectorItems).
        Original = 7
    }
}
