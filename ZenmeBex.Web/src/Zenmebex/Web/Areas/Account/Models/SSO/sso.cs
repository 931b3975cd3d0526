/*
 * Groups an SSO configuration and an SSO device configuration under one integer id.
 */
using ZenmeBex.Contracts.Entities;
using i18n;

namespace ZenmeBex.Web.Areas.Account.Models.SSO {
    public class SSO {
        public int Id { get; set; }

        public SSOConfiguration SSOConfiguration { get; set; }

        public SSODeviceConfiguration SSODeviceConfiguration { get; set; }

    }
}
