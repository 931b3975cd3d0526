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

        Enumeration = List
    }
}
