using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZenmeBex.Contracts.Enums;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts.Entities
{
	#region Device entity class

	/// <summary>
	/// Device entity class
	/// </summary>
	public class Device : IActiveEntity, IBaseEntity
	{
		#region Properties

		public Int64 Id { get; set; }
		public String Name { get; set; }
		public String Model { get; set; }
		public String Location { get; set; }
		public String Ip { get; set; }
		public String SerialNumber { get; set; }
		public Vendors Vendor { get; set; }
		public ScreenResolution Resolution { get; set; }
		public AuthenticationMethods AuthenticationMethod { get; set; }
		public bool DeviceAuthentication { get; set; }
		public Boolean DefaultApplication { get; set; }
		public Boolean UseAccounting { get; set; }
		public Boolean Active { get; set; }
		public PriceList PriceList { get; set; }
		public SnmpConfig SnmpConfig { get; set; }
		public String DeviceLogin { get; set; }
		public String DevicePassword { get; set; }
		public String Language { get; set; }
		public Boolean PreferSsl { get; set; }
		public DisplaySettings DisplaySetting { get; set; }
		public TerminalLayout TerminalLayout { get; set; }
	    public CardAssignmentMethod CardAssignmentMethod { get; set; }
	    public bool PrintAll { get; set; }
        public bool SeparateApplicationRegistration { get; set; }
        public bool UsePreauthorization { get; set; }
	    public DeliveryType DeliveryType { get; set; }
        public MfpLicense License { get; set; }
        /// <summary>
        /// What the device's layer keeps of its set-up (the Epson access token).
        /// </summary>
        public String Config { get; set; }
        public virtual ICollection<Tag> Tags { get; set; }

		#endregion

		/// <summary>
		/// Any licence but none lets the device be used.
		/// </summary>
		public bool IsLicensed()
		{
			return License != MfpLicense.NoLicense;
		}

		/// <summary>
		/// Full and print licences release jobs, and so does a network device's.
		/// </summary>
		public bool AllowPrint()
		{
			return License == MfpLicense.Full || License == MfpLicense.Print || License == MfpLicense.NetworkDevice;
		}

		public bool AllowCapture()
		{
			return License == MfpLicense.Full || License == MfpLicense.Capture;
		}

		/// <summary>
		/// The page the panel opens with.
		/// </summary>
		public DisplaySettings LandingPage()
		{
			return DisplaySetting;
		}

		/// <summary>
		/// A named setting of the device kept in Config when that is a JSON object, else the default.
		/// </summary>
		public T GetProperty<T>(string name, T defaultValue)
		{
			var value = Config != null && Config.TrimStart().StartsWith("{") ? Newtonsoft.Json.Linq.JObject.Parse(Config)[name] : null;
			return value == null ? defaultValue : value.ToObject<T>();
		}

		public Device()
		{
			Active = true;
			UsePreauthorization = false;
			DeliveryType = DeliveryType.Auto;
		}

	    /// <summary>
	    /// Represents the ipp url based on the delivery type, ssl preferences and vendor. 
	    /// </summary>
	    /// <returns>The ipp url</returns>
	    public virtual string IppUri()
	    {
	        // Lexmark takes an empty path, while other vendors use "/ipp".
	        var path = Vendor != Vendors.Lexmark ? "ipp" : string.Empty;

	        return (!PreferSsl && DeliveryType != DeliveryType.Ipps)
	            ? string.Format("http://{0}:{1}/{2}", Ip, 631, path)
	            : string.Format("https://{0}/{1}", Ip, path);
	    }

		/// <summary>
		/// Determines whether auth method is special auth method
		/// </summary>
		/// <returns>True if special authentication is set</returns>
		public bool IsZenmeBexAuthentication() {
			// Methods handled by the terminal's own login screens rather than by a card reader.
			return AuthenticationMethod == AuthenticationMethods.LoginAndPassword
				|| AuthenticationMethod == AuthenticationMethods.Pin
				|| AuthenticationMethod == AuthenticationMethods.SingleSignOn
				|| AuthenticationMethod == AuthenticationMethods.NoAuthentication;
		}

		/// <summary>
		/// Determines wheter device should authenticate with card reader
		/// </summary>
		/// <returns>True if the device has special requirements for card reader scan</returns>
		public bool HasCardAuthentication() {
			return AuthenticationMethod == AuthenticationMethods.Card
				|| AuthenticationMethod == AuthenticationMethods.CardAndLoginAndPassword
				|| AuthenticationMethod == AuthenticationMethods.CardOrLoginAndPassword
				|| AuthenticationMethod == AuthenticationMethods.CardAndPin
				|| AuthenticationMethod == AuthenticationMethods.CardOrPin;
		}

	    public bool AllowCardAssignmentByPin()
	    {
            // With DeviceAuthentication, assignment by PIN is allowed only when the device itself
            // authenticates with CardOrPin.
            return (CardAssignmentMethod == CardAssignmentMethod.DeviceAuthentication
                    && AuthenticationMethod == AuthenticationMethods.CardOrPin)
                    || CardAssignmentMethod == CardAssignmentMethod.Pin;
	    }

        public bool AllowCardAssignmentByLogin()
        {
            // The same rule as for PIN, but paired with CardOrLoginAndPassword.
            return (CardAssignmentMethod == CardAssignmentMethod.DeviceAuthentication
                    && AuthenticationMethod == AuthenticationMethods.CardOrLoginAndPassword)
                    || CardAssignmentMethod == CardAssignmentMethod.LoginAndPassword;
        }

        /// <summary>
        /// Determines wheter the device is able to asign cards - either using login/password or using pin
        /// </summary>
        /// <returns>True, if card assignment is allowed</returns>
	    public bool AllowCardAssignment()
	    {
            return AllowCardAssignmentByPin() || AllowCardAssignmentByLogin();
	    }

		/// <summary>
		/// Determines wheter the device has an open api integration
		/// </summary>
		/// <returns>True, if device has an api</returns>
		public bool HasOpenApi() {
			// Only the KM and Develop vendors count as having the open API.
			return Vendor == Vendors.KM || Vendor == Vendors.Develop;
		}

		/// <summary>
		/// Determines wheter the device has ZenmeBex Terminal application available
		/// </summary>
		/// <returns>True, if the terminal is available</returns>
		public bool HasTerminal() {
		    return VendorsHelper.HasEmbeddedTerminal(this.Vendor);
		}

		/// <summary>
		/// Stringifies the device
		/// </summary>
		/// <returns>String representation of the Device</returns>
		public override string ToString() {
			return string.Format("{0} ({1}, {2})", Name, Id, Ip);
		}

	    public AuthenticationMethods AuthenticationMethodForCardAssignment()
	    {
            switch (this.CardAssignmentMethod)
	        {
	            case CardAssignmentMethod.DeviceAuthentication:
	                return AuthenticationMethod;
                case CardAssignmentMethod.LoginAndPassword:
	                return AuthenticationMethods.LoginAndPassword;
                case CardAssignmentMethod.Pin:
	                return AuthenticationMethods.Pin;
	            default:
	                // Unknown assignment methods map to NoAuthentication.
	                return AuthenticationMethods.NoAuthentication;
	        }
	    }

	    public bool NeedsJobModification()
	    {
	        // Open API devices and the vendors listed here need their jobs changed before
	        // delivery.
	        return this.HasOpenApi()
	               || this.Vendor == Vendors.HewlettPackard
	               || this.Vendor == Vendors.HewlettPackardPro
                   || this.Vendor == Vendors.Lexmark
                   || this.Vendor == Vendors.Xerox;
	    }

	    public bool IsVersaLink()
	    {
	        // The match is case-sensitive and a null model gives false; the same applies to the
	        // checks below.
	        return this.Model != null && this.Model.Contains("VersaLink");
	    }

        public bool HasJbaValidation()
        {
            // "onbox" and "offbox" are matched as substrings anywhere in the model name.
            return this.Model != null && (this.Model.Contains("onbox") || this.Model.Contains("offbox"));
        }
        public bool HasJbaOnbox()
        {
            return this.Model != null && this.Model.Contains("onbox");
        }
		#region Fields
		/// <summary>
		/// Empty device that can be used as default in *.cshtml files
		/// </summary>
		public static Device Empty = new Device();
		#endregion

	}
	#endregion
}
