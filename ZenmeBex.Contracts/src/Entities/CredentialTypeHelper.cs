/*
 * Maps credential types to whether the web may edit them, and turns the web's option labels back
 * into types.
 */
using System;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public static class CredentialTypeHelper
    {
        /// <summary>
        /// The card, badge and RFID-style types listed below are fixed; any type not listed returns
        /// true.
        /// </summary>
        public static bool EditableOnWeb(this CredentialType type)
        {
            switch (type)
            {
                case CredentialType.Card:
                case CredentialType.BadgePin:
                case CredentialType.LegicPin:
                case CredentialType.NaturalRfidPin:
                case CredentialType.PinOnlyIdentifier:
                case CredentialType.HidPin:
                case CredentialType.Nfc:
                case CredentialType.Mifare:
                case CredentialType.Felica:
                case CredentialType.Iso15693:
                case CredentialType.Mf_plus:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Labels offered for selection; each one is accepted by Parse.
        /// </summary>
        private readonly static string[] _options = {
            "Email",
            "Home folder",
            "Login"
        };

        public static string[] Options { get { return _options; } }

        /// <summary>
        /// Matching is exact and case-sensitive on the three Options labels; any other string, null
        /// included, falls back to Email.
        /// </summary>
        public static CredentialType Parse(String type)
        {
            switch (type)
            {
                case "Login":
                    return CredentialType.Login;
                case "Home folder":
                    return CredentialType.HomeFolder;
                case "Email":
                    return CredentialType.Email;
                default:
                    return CredentialType.Email;
            }
        }
    }
}
