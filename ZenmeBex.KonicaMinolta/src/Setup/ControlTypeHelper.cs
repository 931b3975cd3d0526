using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.KonicaMinolta.Setup
{
    /// <summary>
    /// The inputs of the authentication screens.
    /// </summary>
    public enum ControlType
    {
        Login,
        Password,
        PinCode
    }

    public static class ControlTypeHelper
    {
        /// <summary>
        /// The control's id on the panel. It is the credential's name, so the entered values go to
        /// the server's authentication as they are.
        /// </summary>
        public static string Id(ControlType type)
        {
            switch (type)
            {
                case ControlType.Login:
                    return nameof(CredentialType.Login);
                case ControlType.Password:
                    return nameof(CredentialType.Password);
                default:
                    return nameof(CredentialType.PIN);
            }
        }
    }
}
