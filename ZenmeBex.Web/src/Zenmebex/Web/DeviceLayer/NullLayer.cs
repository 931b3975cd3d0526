/*
 * Device layer that contacts no device. It raises Update on Install, reports success for install,
 * uninstall and status, and returns false for remote login and logout.
 */
using ZenmeBex.Web;
using i18n;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.DeviceLayer
{
    public class NullLayer : IDeviceLayer
    {
        #region implemented abstract members of DeviceLayer

        public bool Install(I18NSession localizingSession)
        {
            Update();
            return true;
        }

        public bool Uninstall()
        {
            return true;
        }

        public bool Status()
        {
            return true;
        }

        public bool RemoteLogin(AuthenticationHandshake session)
        {
            return false;
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            return false;
        }

        public event UpdateHandler Update;
        #endregion
    }
}
