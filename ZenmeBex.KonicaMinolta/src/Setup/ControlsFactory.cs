/*
 * Creates the input controls of the card assignment screen. Each control's ID comes from
 * ControlTypeHelper.Id, so the entered value lands under the key that OnUserAuthenticate looks up.
 * The required flag chooses between requisite and optional. The PIN uses the same PasswordControl
 * type as the password.
 */
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;

namespace ZenmeBex.KonicaMinolta.Setup
{
    /// <summary>
    /// The input controls of the authentication screens.
    /// </summary>
    public static class ControlsFactory
    {
        public static InputControl Login(bool required)
        {
            return new StringControl
            {
                ID = ControlTypeHelper.Id(ControlType.Login),
                Name = "Login",
                EditType = required ? EditType.Requisite : EditType.Optional
            };
        }

        public static InputControl Password(bool required)
        {
            return new PasswordControl
            {
                ID = ControlTypeHelper.Id(ControlType.Password),
                Name = "Password",
                EditType = required ? EditType.Requisite : EditType.Optional
            };
        }

        /// <summary>
        /// Shown as "PIN" but keyed by the PIN credential's name.
        /// </summary>
        public static InputControl Pin(bool required)
        {
            return new PasswordControl
            {
                ID = ControlTypeHelper.Id(ControlType.PinCode),
                Name = "PIN",
                EditType = required ? EditType.Requisite : EditType.Optional
            };
        }
    }
}
