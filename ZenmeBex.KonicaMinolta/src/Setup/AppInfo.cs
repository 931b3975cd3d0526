namespace ZenmeBex.KonicaMinolta.Setup
{
    /// <summary>
    /// The OpenAPI applications ZenmeBex registers on a device: the name the device knows them
    /// by, the name the panel shows and the icon (in the web application's Content folder).
    /// </summary>
    public class AppInfo
    {
        public static readonly AppInfo PrintApplication = new AppInfo("ZenmeBexPrint", "ZenmeBex Print", "startPrint_60.png");

        public static readonly AppInfo ScanApplication = new AppInfo("ZenmeBexScan", "ZenmeBex Scan", "startScan_96.png");

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Icon { get; private set; }

        private AppInfo(string id, string name, string icon)
        {
            Id = id;
            Name = name;
            Icon = icon;
        }
    }
}
