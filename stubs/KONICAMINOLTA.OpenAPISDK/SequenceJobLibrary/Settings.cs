// Stand-in for the Konica Minolta OpenAPI SDK: the settings a control manager is made with.
namespace KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.AddressInfoNS
{
    /// <summary>
    /// The device a manager talks to.
    /// </summary>
    public class AddressInfo
    {
        public string IPAddress { get; set; }
    }
}

namespace KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS
{
    public class LogInfo
    {
        public int OutputType { get; set; }

        public string OutputFolder { get; set; }
    }

    public class CommonLibrarySetting
    {
        public LogInfo LogInfo { get; set; }
    }
}

namespace KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS
{
    /// <summary>
    /// The device administrator the manager logs in as.
    /// </summary>
    public class OperatorInfo
    {
        public string UserName { get; set; }

        public string UserPassword { get; set; }
    }

    public class DeviceLoginSetting
    {
        public OperatorInfo OperatorInfo { get; set; }

        public string DeviceLock { get; set; }
    }
}

namespace KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS
{
    public class FunctionVersion
    {
        public string ApplicationType { get; set; }

        public string Major { get; set; }

        public string Minor { get; set; }

        public string Special { get; set; }
    }
}

namespace KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS
{
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS;

    /// <summary>
    /// How the manager receives the device's calls.
    /// </summary>
    public class ReceiveSetting
    {
        public int Port { get; set; }

        public bool Ssl { get; set; }

        public string CertificateFilePath { get; set; }

        public int KeepAliveTimeout { get; set; }

        public int Timeout { get; set; }
    }

    /// <summary>
    /// How the manager calls the device.
    /// </summary>
    public class SendSetting
    {
        public int Port { get; set; }

        public bool Ssl { get; set; }
    }

    public class FunctionVersionSetting
    {
        public FunctionVersion FunctionVersion { get; set; }
    }

    public class DeviceCommunicationSetting
    {
        public DeviceLoginSetting DeviceLoginSetting { get; set; }

        public ReceiveSetting ReceiveSetting { get; set; }

        public SendSetting SendSetting { get; set; }

        public FunctionVersionSetting FunctionVersionSetting { get; set; }
    }
}
