// Stand-in for the Konica Minolta OpenAPI SDK: the buttons of the panel's lists.
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings;

namespace KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls
{
    /// <summary>
    /// A folder button.
    /// </summary>
    public class DirectoryControl
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public int IconNo { get; set; }

        public DirectoryControl(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>
    /// The button that opens a job ticket's parameters.
    /// </summary>
    public class CustomSettingButton
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public bool LinkCustomSettingScreen { get; set; }

        public bool Enabled { get; set; }

        public CustomSettingButton(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>
    /// A scan job ticket: a button with its scan settings.
    /// </summary>
    public class JobTicket
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public int IconNo { get; set; }

        public CustomSettingButton CustomSetting { get; set; }

        public ScanSetting ScanSetting { get; set; }

        public JobTicket(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
