/*
 * Holds the device wizard's form fields: connection data, credentials, one flag per device
 * service, and the accounting and price-list choices. ToDevice turns the form into a new Device,
 * and IsServicesOk reports whether all listed service flags are set.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class DeviceWizardViewModel
    {
        public string Ip { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool Ssl { get; set; }
        public bool EnabledIpp { get; set; }
        public bool EnabledEip { get; set; }
        public bool EnabledScan { get; set; }
        public bool EnabledRegistration { get; set; }
        public bool EnabledUiConfiguration { get; set; }
        public bool EnabledAuthentication { get; set; }
        public bool EnabledSecurity { get; set; }
        public bool EnabledAccounting { get; set; }
        public bool EnabledSession { get; set; }
        public string Action { get; set; }
        public bool DeviceAuthentication { get; set; }
        public AuthenticationMethods AuthenticationMethod { get; set; }
        public bool UseAccounting { get; set; }
        public bool ZenmeBexAsDefault { get; set; }
        public List<PriceList> PriceLists { get; set; }
        public long PriceListId { get; set; }

        /// <summary>
        /// Accounting and ZenmeBex as default application start checked, and the other flags start
        /// false.
        /// </summary>
        public DeviceWizardViewModel()
        {
            UseAccounting = true;
            ZenmeBexAsDefault = true;
        }

        /// <summary>
        /// The new device is always active and gets a PriceList holding only Id. The service flags,
        /// Action and PriceLists are not copied.
        /// </summary>
        public Device ToDevice()
        {
            return new Device
            {
                Name = Name,
                Location = Location,
                Ip = Ip,
                AuthenticationMethod = AuthenticationMethod,
                DeviceAuthentication = DeviceAuthentication,
                DeviceLogin = Login,
                DevicePassword = Password,
                PreferSsl = Ssl,
                DefaultApplication = ZenmeBexAsDefault,
                UseAccounting = UseAccounting,
                Active = true,
                PriceList = new PriceList {Id = PriceListId}
            };
        }

        /// <summary>
        /// All nine service flags must be true, and a single false flag makes the result false.
        /// </summary>
        public bool IsServicesOk()
        {
            return (EnabledAccounting
                && EnabledAuthentication
                && EnabledEip
                && EnabledIpp
                && EnabledRegistration
                && EnabledScan
                && EnabledSecurity
                && EnabledUiConfiguration
                && EnabledSession);
        }
    }
}
