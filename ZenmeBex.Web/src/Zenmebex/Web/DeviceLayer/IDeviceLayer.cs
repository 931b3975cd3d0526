using i18n;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.DeviceLayer
{
    /// <summary>
    /// Raised by a layer when it has changed the device (for example its stored configuration),
    /// so that the caller saves it.
    /// </summary>
    public delegate void UpdateHandler();

    /// <summary>
    /// Remote login and logout of a user on the device's panel.
    /// </summary>
    public interface IHPLayer
    {
        bool RemoteLogin(AuthenticationHandshake session);

        bool RemoteLogout(AuthenticationHandshake session);
    }

    /// <summary>
    /// The vendor-specific side of a device: installs ZenmeBex on it, checks and removes it.
    /// </summary>
    public interface IDeviceLayer : IHPLayer
    {
        bool Install(I18NSession session);

        bool Uninstall();

        bool Status();

        event UpdateHandler Update;
    }

    /// <summary>
    /// The answer of a device to a scan started from the server.
    /// </summary>
    public interface ScanExecutionResult
    {
        bool Result { get; }

        string ScanId { get; }
    }
}
