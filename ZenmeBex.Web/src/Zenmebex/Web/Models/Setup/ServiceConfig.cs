/*
 * View model for the service settings page. Most settings are a nullable value paired with a list
 * of SelectListItem entries that carries a Select attribute for that setting. A null value can
 * therefore stand for no choice made, separately from the offered list. The remaining members are
 * plain flags, the database version numbers and nullable switches for SSO and the auto proxy.
 */
using i18n;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao.Model;
using ZenmeBex.Web.Areas.Account.Models;
using ZenmeBex.Web.Areas.ExportServers.Models;
using ZenmeBex.Web.Areas.User.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Web.Models.Setup {
    public class ServiceConfig {
        /// <summary>
        /// Chosen cache refresh interval in minutes; the property name is spelled Cach and views
        /// bind to that exact name.
        /// </summary>
        public int? CachRefreshIntervalInMinutes { get; set; }
        [SelectCacheRefreshInterval]
        public IList<SelectListItem> CacheRefreshIntervalInMinutesList { get; set; }
        public int? ConversionTimeoutInMinutes { get; set; }
        [SelectConversionTimeoutModel]
        public IList<SelectListItem> ConversionTimeoutInMinutesList { get; set; }
        /// <summary>
        /// Stored as an index, not a page size, so it refers to an entry position in
        /// DefaultPageSizeList.
        /// </summary>
        public int? DefaultPageSizeIndex { get; set; }
        [SelectDefaultPageSizeItems]
        public IList<SelectListItem> DefaultPageSizeList { get; set; }
        public int? DeviceMonitoringIntervalInMinutes { get; set; }
        [SelectDeviceMonitoringIntervalModel]
        public IList<SelectListItem> DeviceMonitoringIntervalInMinutesList { get; set; }
        public bool EncodeCsvContent { get; set; }
        /// <summary>
        /// Get or Set the number defined in <see cref="VersionCheckCycleValues"/>
        /// </summary>
        public VersionCheckCycleValues NewVersionAvailableCheck { get; set; }
        [SelectVersionCheckCycle]
        public IList<SelectListItem> NewVersionAvailableCheckList { get; set; }
        public int? RetryCount { get; set; }
        [SelectRetryCountPrintersModel]
        public IList<SelectListItem> RetryCountList { get; set; }
        public int? RetryInterval { get; set; }
        [SelectRetryIntervalPrintersModel]
        public IList<SelectListItem> RetryIntervalList { get; set; }
        public bool AnonymizeLogs { get; set; }
        public bool DataReplication { get; set; }
        public bool BeforeLogin { get; set; }
        public bool SecureCookies { get; set; }
        public bool ForceEmailGroupScanning { get; set; }
        public int? ParallelConversions { get; set; }
        [SelectParallelConversionsModel]
        public IList<SelectListItem> ParallelConversionsList { get; set; }
        public int? SmtpRetryCount { get; set; }
        [SelectSmtpRetryCountModel]
        public IList<SelectListItem> SmtpRetryCountList { get; set; }
        public int? SmtpRetryInterval { get; set; }
        [SelectSmtpRetryIntervalModel]
        public IList<SelectListItem> SmtpRetryIntervalList { get; set; }
        /// <summary>
        /// RequiredDbVersion and DatabaseVersion are separate nullable numbers, so either can be
        /// absent when the page is built.
        /// </summary>
        public int? RequiredDbVersion { get; set; }
        public int? DatabaseVersion { get; set; }
        /// <summary>
        /// This option list comes before its value, DbCleanupDays, which is the reverse of the
        /// order used elsewhere.
        /// </summary>
        [SelectDbCleanupIntervalModel]
        public IList<SelectListItem> DbCleanupList { get; set; }
        public int? DbCleanupDays { get; set; }
        public bool TableDeviceOptionalIsPresent { get; set; }
        public bool ShowFeedback { get; set; }
        /// <summary>
        /// Nullable, so null can mean not determined as distinct from false.
        /// </summary>
        public bool? SSOEnabled { get; set; }
        /// <summary>
        /// Test if a scanner proxy or scanner profile backup is configured
        /// </summary>
        public bool? AutoProxy { get; set; }
        public int? LdapCacheSynchronizationCycle { get; set; }
        [SelectLdapCacheSynchronizationCycle]
        public IList<SelectListItem> LdapCacheSynchronizationCycleList { get; set; }
    }
}
