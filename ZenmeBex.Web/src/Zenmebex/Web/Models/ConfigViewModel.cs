/*
 * Gathers the configuration sections of a Config object so they can be edited together. IsEmpty
 * reports whether any required section is missing, and CardTypes turns the known card types into
 * select-list options for a view. The parameterless constructor leaves every section null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Models
{
    public class ConfigViewModel
    {
        public FtpConfig FtpConfig { get; set; }

        public MailConfig MailConfig { get; set; }

        public IList<AdConfig> AdConfig { get; set; }

        public SkinConfig SkinConfig { get; set; }
        public PrintConfig PrintConfig { get; set; }
        public ClusterConfig ClusterConfig { get; set; }
        public ScanConfig ScanConfig { get; set; }
        public AuthenticationConfig AuthenticationConfig { get; set; }
        public ExperimentalConfig ExperimentalConfig { get; set; }

        public IList<PriceItem> Prices { get; set; }

        public bool Error { get; set; }

        /// <summary>
        /// Copies each section reference from config. Prices and Error are not set here.
        /// </summary>
        public ConfigViewModel(Config config)
        {
            FtpConfig = config.Ftp;
            MailConfig = config.Mail;
            AdConfig = config.Ads;
            SkinConfig = config.Skin;
            PrintConfig = config.Print;
            ClusterConfig = config.Cluster;
            ScanConfig = config.Scan;
            AuthenticationConfig = config.Authentication;
            ExperimentalConfig = config.Experimental;
        }

        public ConfigViewModel()
        {

        }

        /// <summary>
        /// True when any of the Ftp, Mail, Ad, Skin, Cluster or Authentication sections is null.
        /// Because &amp;&amp; binds tighter than ||, a null Print section counts only when print is
        /// true. The Scan and Experimental sections are never checked.
        /// </summary>
        public bool IsEmpty(bool print)
        {
            return FtpConfig == null 
                || MailConfig == null 
                || AdConfig == null 
                || SkinConfig == null 
                || ClusterConfig == null
                || AuthenticationConfig == null
                || print && PrintConfig == null;
        }

        /// <summary>
        /// Each read builds a new lazily evaluated sequence that uses each card type's HpCode as
        /// the option value and its Name as the text.
        /// </summary>
        public static IEnumerable<SelectListItem> CardTypes
        {
            get
            {
                return CardTypesHelper.CardTypes.Select(
                    e => new SelectListItem
                    {
                        Value = e.HpCode.ToString(),
                        Text = e.Name
                    });
            }
        }
    }
}
