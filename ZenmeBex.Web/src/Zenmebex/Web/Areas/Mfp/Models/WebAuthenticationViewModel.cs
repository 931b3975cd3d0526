/*
 * Derives the text and field visibility of a device sign-in page from an authentication method and
 * state. The session constructor takes its state from a handshake, switching to the
 * card-assignment method while a card is being assigned. The device constructor starts in Init
 * with the device's own method. Title and Label pass their English texts through the supplied
 * translate function, and ShowPin and ShowLaP decide which inputs appear, with both hidden on the
 * print-all prompt.
 */
using System;
using System.Diagnostics;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class WebAuthenticationViewModel
    {
        /// <summary>
        /// Translation function called on every read of Title and Label; it is stored as given.
        /// </summary>
        private readonly Func<string, string> _;
        private Device _device; 
    
        public AuthenticationState State { get; set; }
        public AuthenticationMethods Method { get; set; }
        /// <summary>
        /// True only when the device allows printing and also has PrintAll set.
        /// </summary>
        public bool PrintAll { get { return _device.AllowPrint() && _device.PrintAll; } }

        public WebAuthenticationViewModel(AuthenticationHandshake session, Func<string, string> translate)
        {
            Trace.Assert(session != null);

            // During card assignment, the method comes from AuthenticationMethodForCardAssignment
            // instead of the device's sign-in method. That choice then drives Label, ShowPin and
            // ShowLaP.
            Method = session.State == AuthenticationState.CardAssignment
                     ? session.Device.AuthenticationMethodForCardAssignment()
                     : session.Device.AuthenticationMethod;

            State = session.State;
            _device = session.Device;
            _ = translate;
        }

        public WebAuthenticationViewModel(Device device, Func<string, string> translate)
        {
            Trace.Assert(device != null);

            Method = device.AuthenticationMethod;

            State = AuthenticationState.Init;
            _device = device;
            _ = translate;
        }

        /// <summary>
        /// True for exactly the three vendors that LoginAction maps. LoginAction throws
        /// NotImplementedException for every other vendor, so read it only when this is true.
        /// </summary>
        public bool UseJsLogin { get { return _device.Vendor == Vendors.Epson || _device.Vendor == Vendors.HewlettPackard || _device.Vendor == Vendors.HewlettPackardPro; } }
        public string LoginAction
        {
            get
            {
                switch (_device.Vendor)
                {
                    case Vendors.Epson: return "Epson";
                    case Vendors.HewlettPackard: return "Hp";
                    case Vendors.HewlettPackardPro: return "Hp";
                    default:
                        throw new NotImplementedException();
                }
            }
        }


        public string Title
        {
            get
            {
                switch (State)
                {
                    // Every state other than these two falls through to the generic
                    // "Authentication" title.
                    case AuthenticationState.CardAssignment: return _("Card assignment");
                    case AuthenticationState.PrintAllPrompt: return _("Print all");
                }

                return _("Authentication");
            }
        }

        public string Label
        {
            get
            {
                // On the print-all prompt the method is ignored entirely.
                if (State == AuthenticationState.PrintAllPrompt)
                    return _("Print all jobs?");

                var text = string.Empty;
                switch (Method)
                {
                    case AuthenticationMethods.Pin:
                    case AuthenticationMethods.CardOrPin:
                    case AuthenticationMethods.CardAndPin:
                        text = _("Please enter your PIN...");
                        break;

                    case AuthenticationMethods.Card:
                        text = _("Please use your card");
                        break;

                    // SingleSignOn, the login-and-password methods and any unlisted method all get
                    // the login and password text.
                    default:
                        text = _("Please enter your login and password...");
                        break;
                }

                // Example before translation: card assignment with Pin gives "Card assignment:
                // Please enter your PIN...". CardOrPin outside assignment gives "Please use your
                // card or please enter your PIN...", because the first letter of the translated
                // text is lowercased. The assignment prefix takes precedence over the "or" form.
                if (State == AuthenticationState.CardAssignment)
                    text = Title + ": " + text;
                else if (Method == AuthenticationMethods.CardOrPin || Method == AuthenticationMethods.CardOrLoginAndPassword)
                {
                    text = text.Substring(0, 1).ToLower() + text.Substring(1);
                    text = string.Format("{0} {1} {2}", _("Please use your card"), _("or"), text);
                }

                return text;
            }
        }

        private bool IsNotPrintAll { get { return State != AuthenticationState.PrintAllPrompt; } }
        private bool IsPin
        {
            get
            {
                return Method == AuthenticationMethods.Pin || Method == AuthenticationMethods.CardOrPin || Method == AuthenticationMethods.CardAndPin;
            }
        }
        private bool IsLaP
        {
            get
            {
                return Method == AuthenticationMethods.LoginAndPassword || Method == AuthenticationMethods.CardOrLoginAndPassword || Method == AuthenticationMethods.CardAndLoginAndPassword;
            }
        }
        /// <summary>
        /// ShowPin and ShowLaP are never both true, because the two method sets do not overlap.
        /// Card and SingleSignOn show neither input.
        /// </summary>
        public bool ShowPin { get { return IsNotPrintAll && IsPin; } }
        public bool ShowLaP { get { return IsNotPrintAll && IsLaP; } }
    }
}
