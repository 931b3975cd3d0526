using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum ScanParameterType
    {
        /// <summary>
        /// Numbers are set explicitly because the type is stored with every parameter.
        /// </summary>
        Boolean = 0,

        String = 1,

        Date = 2,

        Number = 3,

        List = 4,

        CsvList = 5,

        JsonList = 6,

        XmlList = 7,

        UserList = 8,

        SharepointList = 9,

        // Name the scan back end's OCR (001) uses.
        ZenmeBexServerOcrData = 10,

        // List types the Konica Minolta scan app (009) uses.
        Dynamic = 11,

        ExternalStatic = 12,

        ExternalDynamic = 13,

        LdapStatic = 14,

        LdapDynamic = 15,

        // Types the web application (016) uses.
        ExternalScript = 16,

        Range = 17,
        Project = 18
    }
}
