// Stand-in for the HP OXPd SDK (OXPdLib), namespaces OXPd.Domain.*: only the members the code calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace OXPd.Domain.ServiceDiscovery
{
    public class DiscoveredFeature
    {
        public string resourceType { get; set; }
        public string revision { get; set; }
        public string resourceUri { get; set; }
    }

    public class DiscoveredInterface
    {
        public string resourceType { get; set; }
        public string revision { get; set; }
        public string manifestUri { get; set; }
    }

    /// <summary>
    /// The services a device publishes.
    /// </summary>
    public class OXPdDiscoveryTree
    {
        public List<DiscoveredFeature> Features { get; } = new List<DiscoveredFeature>();

        public List<DiscoveredInterface> Interfaces { get; } = new List<DiscoveredInterface>();

        public DiscoveredFeature GetDiscoveredFeatureByResourceTypeAndRevision(string resourceType, string revision)
        {
            return Features.FirstOrDefault(e => e.resourceType == resourceType && e.revision == revision);
        }

        public DiscoveredInterface GetDiscoveredInterfaceByResourceTypeAndRevision(string resourceType, string revision)
        {
            return Interfaces.FirstOrDefault(e => e.resourceType == resourceType && e.revision == revision);
        }
    }

    public static class DiscoveryTreeTranslator
    {
        /// <summary>
        /// The tree the device publishes at http://hostname/OXPdDiscoveryTree.xml, in the XML form
        /// of OXPdDiscoveryTree. When no device answers, the request's WebException is thrown.
        /// </summary>
        public static OXPdDiscoveryTree GetOXPdDiscoveryTree(string hostname)
        {
            using (var reader = new StringReader(OXPd.Helpers.Http.GetUriAsString(hostname, false, "/OXPdDiscoveryTree.xml")))
            {
                return (OXPdDiscoveryTree)new XmlSerializer(typeof(OXPdDiscoveryTree)).Deserialize(reader);
            }
        }
    }
}

namespace OXPd.Domain.Job
{
    public enum JobCategory
    {
        CATEGORY_UNKNOWN,
        CATEGORY_PRINT,
        CATEGORY_SCAN,
        CATEGORY_BOX_SCAN
    }

    public enum JobDataSource
    {
        SOURCE_UNKNOWN,
        SOURCE_NETWORK,
        SOURCE_LOCAL_COPY
    }

    public enum JobDoneStatus
    {
        DONE_SUCCESS,
        DONE_FAILED,
        DONE_CANCELED
    }
}

namespace OXPd.Domain.Media
{
    public enum MediaSizeId
    {
        ID_UNKNOWN,
        ID_INVITATION_ENVELOPE,
        ID_LIGAL,
        ID_OFFICIO,
        ID_LETTER,
        ID_LEDGER,
        ID_A3,
        ID_A4,
        ID_A4_PLAIN,
        ID_A4_OVER_25_PCT,
        ID_A3_EXTRA,
        ID_TABLOID
    }
}

namespace OXPd.Domain.Security
{
    public enum AuthenticationType
    {
        REMOTE_AUTH_APP
    }

    public class AuthenticatedUserInfo
    {
        public AuthenticationType authenticationType { get; set; }
        public string fullyQualifiedUserName { get; set; }
        public string displayName { get; set; }
        public string emailAddress { get; set; }
        public string userName { get; set; }
    }
}

namespace OXPd.Domain.Statistics
{
    using OXPd.Domain.Job;
    using OXPd.Domain.Media;
    using OXPd.Domain.Security;

    public enum Plex
    {
        ONE_SIDED,
        TWO_SIDED_L
    }

    public enum ImpressionClassification
    {
        BLANK,
        BLACK,
        COLOR
    }

    public class Timestamp
    {
        public DateTime time { get; set; }
    }

    public class JobInfo
    {
        public JobCategory jobCategory { get; set; }
        public JobDataSource jobDataSource { get; set; }
        public string applicationName { get; set; }
        public Timestamp jobDoneTimestamp { get; set; }
        public JobDoneStatus jobDoneStatus { get; set; }
    }

    public class PrintedSheetSet
    {
        public MediaSizeId mediaSizeId { get; set; }
        public uint count { get; set; }
        public Plex plex { get; set; }
        public ImpressionClassification frontImpressionClassification { get; set; }
        public ImpressionClassification backImpressionClassification { get; set; }
    }

    public class PrintedSheetInfo
    {
        public PrintedSheetSet[] printedSheetSets { get; set; }
    }

    public class PrintInfo
    {
        public PrintedSheetInfo printedSheetInfo { get; set; }
    }

    public class ScannedSheetSet
    {
        public MediaSizeId mediaSizeId { get; set; }
        public uint count { get; set; }
        public Plex plex { get; set; }
    }

    public class ScannedSheetInfo
    {
        public ScannedSheetSet[] scannedSheetSets { get; set; }
    }

    public class ScanInfo
    {
        public ScannedSheetInfo scannedSheetInfo { get; set; }
    }

    public class DriverInfo
    {
        public string applicationName { get; set; }
        public string fileName { get; set; }
        public string userName { get; set; }
    }

    public class ExtendedUserInfo
    {
        public AuthenticatedUserInfo authenticatedUserInfo { get; set; }
    }

    /// <summary>
    /// Statistics of one finished job, as the statistics agent receives them.
    /// </summary>
    [XmlRoot("JobStatisticsData")]
    public class JobStatisticsData
    {
        public JobInfo jobInfo { get; set; }
        public PrintInfo printInfo { get; set; }
        public ScanInfo scanInfo { get; set; }
        public DriverInfo driverInfo { get; set; }
        public ExtendedUserInfo extendedUserInfo { get; set; }
    }

    public class PrintedSheetDeliveredData
    {
    }

    public class ScannedSheetDeliveredData
    {
    }
}
