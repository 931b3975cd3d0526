/*
 * Builds Konica Minolta SDK MainControlManager objects in two ways. From a KmConfiguration, it
 * sets up a receive channel using the configured port, SSL flag and certificate, with a fixed
 * address string. From a Device, it sets up a send channel to the device's IP over SSL on a fixed
 * port. Both overloads create the manager around an AddressInfo and apply common logging settings
 * with output folder "logs". They then apply device communication settings with
 * ReceiveFunctionVersionType.NOTSEND and return the manager.
 */
namespace ZenmeBex.KonicaMinolta
{
    using ZenmeBex.KonicaMinolta.Base;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.AddressInfoNS;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;
    using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS;
    using ZenmeBex.KonicaMinolta.Setup;

    using ZenmeBex.Contracts.Entities;

    /// <summary>
    /// Provides methods for sequence's control managers creation.
    /// </summary>
    public class ControlManagerFactory
    {

        /// <summary>
        /// Creates new control manager for specific device
        /// </summary>
        /// <param name="conf"></param>
        /// <returns></returns>
        public static MainControlManager CreateManager(KmConfiguration conf)
        {
            // The receive-side manager uses a fixed address string instead of an IP taken from
            // conf, unlike the Device overload, which uses device.Ip.
            MainControlManager manager = new MainControlManager(
                new AddressInfo
                {
                    IPAddress = "_@_ANY_DEVICE_@_"
                  
                }
            );
            var commonSettings = new CommonLibrarySetting
            {

                LogInfo = new LogInfo
                {
                    OutputType = 2,
                    OutputFolder = "logs"
                }
            };
            // Logging setup is applied before communication setup, in the same order as the Device
            // overload.
            manager.InitCommonLibrarySetting(commonSettings);
            // Login uses the fixed "Admin" account. Port, SSL and certificate path vary with conf,
            // while the keep-alive timeout and timeout are both fixed at 60000. FunctionVersion is
            // fully populated, with Major 4, Minor 0 and an empty Special.
            var deviceSettings = new DeviceCommunicationSetting
            {
                DeviceLoginSetting = new DeviceLoginSetting
                {
                    OperatorInfo = new OperatorInfo
                    {
                        UserName = "Admin",
                        UserPassword = "12345678"
                    },
                    DeviceLock = "2"
                },
                ReceiveSetting = new ReceiveSetting
                {
                    Port = conf.Port,
                    Ssl = conf.Ssl,
                    CertificateFilePath = conf.Certificate,
                    KeepAliveTimeout = 60000,
                    Timeout = 60000
                },
                FunctionVersionSetting = new FunctionVersionSetting
                {

                    FunctionVersion = new FunctionVersion
                    {
                        ApplicationType = 4.ToString(),
                        Major = 4.ToString(),
                        Minor = 0.ToString(),
                        Special = string.Empty
                    }
                }
            };
            manager.InitDeviceCommunicationSetting(deviceSettings, ReceiveFunctionVersionType.NOTSEND);
            return manager;
        }

        /// <summary>
        /// Creates new control manager for specific device
        /// </summary>
        /// <param name="device">Device for control manager.</param>
        /// <returns></returns>
        public static MainControlManager CreateManager(Device device)
        {
            // The address is read straight from device.Ip, so a null device throws
            // NullReferenceException here before any settings are built.
            MainControlManager manager = new MainControlManager(
                new AddressInfo
                {
                    IPAddress = device.Ip
                }
            );
            var commonSettings = new CommonLibrarySetting
            {

                LogInfo = new LogInfo
                {
                    OutputType = 2,
                    OutputFolder = "logs"
                }
            };
            manager.InitCommonLibrarySetting(commonSettings);
            // Login uses "LogAdmin" with device.DevicePassword, falling back to "12345678" only
            // when the password is null; an empty password is passed through unchanged. SSL and
            // port 50003 are fixed for every device. FunctionVersion sets only ApplicationType,
            // leaving Major, Minor and Special unset, unlike the KmConfiguration overload.
            var deviceSettings = new DeviceCommunicationSetting
            {
                DeviceLoginSetting = new DeviceLoginSetting
                {
                    OperatorInfo = new OperatorInfo
                    {
                        UserName = "LogAdmin",
                        UserPassword = device.DevicePassword ?? "12345678"
                    },
                    DeviceLock = "2"
                },
                SendSetting = new SendSetting
                {

                 
                    Ssl = true,

                    Port = 50003
                },

                FunctionVersionSetting = new FunctionVersionSetting
                {

                    FunctionVersion = new FunctionVersion
                    {
                        ApplicationType = 4.ToString(),

                    }
                }
            };

            manager.InitDeviceCommunicationSetting(deviceSettings, ReceiveFunctionVersionType.NOTSEND);
            return manager;
        }
    }
}
