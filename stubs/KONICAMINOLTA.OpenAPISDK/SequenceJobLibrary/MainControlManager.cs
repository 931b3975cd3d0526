// Stand-in for the Konica Minolta OpenAPI SDK: the manager that sets up OpenAPI applications on a device.
using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.AddressInfoNS;
using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;

namespace KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary
{
    public enum ReceiveFunctionVersionType
    {
        SEND,
        NOTSEND
    }

    /// <summary>
    /// An OpenAPI application to register on a device: its name, the name the panel shows, its
    /// icon and the server the device calls for it.
    /// </summary>
    public class ApplicationSetting
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string IconFilePath { get; set; }

        public string ServerAddress { get; set; }

        public int ServerPort { get; set; }

        public bool Ssl { get; set; }

        public string SolutionKey { get; set; }
    }

    /// <summary>
    /// The answer of the device to a manager's call.
    /// </summary>
    public class ControlResult
    {
        public bool Result { get; set; }

        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Registers, reads and removes the OpenAPI applications and the authentication settings of
    /// a device. The stand-in reaches no device: every call answers that it failed.
    /// </summary>
    public class MainControlManager
    {
        private readonly AddressInfo _address;

        public MainControlManager(AddressInfo address)
        {
            _address = address;
        }

        public void InitCommonLibrarySetting(CommonLibrarySetting setting)
        {
        }

        public void InitDeviceCommunicationSetting(DeviceCommunicationSetting setting, ReceiveFunctionVersionType type)
        {
        }

        public ControlResult RegisterApplication(ApplicationSetting application)
        {
            return NoDevice();
        }

        public ControlResult DeleteApplication(string name)
        {
            return NoDevice();
        }

        /// <summary>
        /// Result tells whether the application is registered.
        /// </summary>
        public ControlResult GetApplication(string name)
        {
            return NoDevice();
        }

        /// <summary>
        /// Makes the device authenticate its users through the given server.
        /// </summary>
        public ControlResult SetAuthenticationServer(ApplicationSetting server)
        {
            return NoDevice();
        }

        public ControlResult DeleteAuthenticationServer()
        {
            return NoDevice();
        }

        /// <summary>
        /// Lets the device keep users' credentials, so that they log in while the server is away.
        /// </summary>
        public ControlResult SetAuthenticationCache(bool enable)
        {
            return NoDevice();
        }

        private ControlResult NoDevice()
        {
            return new ControlResult { ErrorMessage = string.Format("No device answers at {0}: the OpenAPI SDK is a stand-in.", _address.IPAddress) };
        }
    }
}
