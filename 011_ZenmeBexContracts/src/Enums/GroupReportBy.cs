using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum GroupReportBy
    {
        /// <summary>
        /// Dimension that group reports are grouped by.
        /// </summary>
        Devices,

        Users,

        Departments,

        Locations,

        Days,

        Projects,

        // Names the web application (016) uses.
        Device = Devices,

        User = Users,

        Department = Departments,

        Location = Locations,

        Day = Days,

        Project = Projects
    }
}
