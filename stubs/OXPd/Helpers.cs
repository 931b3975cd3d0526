// Stand-in for the HP OXPd SDK (OXPdLib), namespace OXPd.Helpers: the proxy factories and proxies the
// device layer calls, and the payload translations of the statistics agent; only the members the
// code calls.
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using OXPd.Common;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Domain.Statistics;
using OXPd.Service.Accessories;
using OXPd.Service.UIConfiguration;

namespace OXPd.Helpers
{
    public interface IProxy
    {
    }

    public interface IProxyFactory<T>
    {
        T CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname, string username, string adminPassword);
    }

    public class ServiceNotFoundInDiscoveryTreeException : Exception
    {
        public ServiceNotFoundInDiscoveryTreeException(string resourceType, string revision)
            : base(string.Format("Service {0} {1} was not found in the device's discovery tree.", resourceType, revision))
        {
        }
    }

    public interface ICertificateManagementProxy
    {
        void ImportCertificate(byte[] certificate);
    }

    public interface IStatisticsProxy
    {
        void RegisterStatisticsAgent(Service.Statistics.StatisticsAgentRecord record);

        void UnregisterStatisticsAgent(string id);
    }

    public interface IAuthorizationProxy
    {
        Service.Authorization.ProxyConfiguration GetConfiguration();

        void SetConfiguration(Service.Authorization.ProxyConfiguration configuration);
    }

    public interface IAuthenticationProxy
    {
        void RegisterAuthenticationAgent(Service.Authentication.AuthenticationAgentRecord record);

        void UnregisterAuthenticationAgent(string id);

        Service.Authentication.AuthenticationAgentRecord[] GetAuthenticationAgentRecords();

        string ReserveAuthenticationContext(string authenticationAgentId);

        void ReleaseAuthenticationContext(string authenticationContextId);
    }

    public interface IAccessoriesProxy
    {
        OwnedAccessoryRecord[] GetOwnedAccessoryRecords();

        void RegisterOwnedAccessory(OwnedAccessoryRecord record);

        void UnregisterAccessory(ushort vendorId, ushort productId, string serialNumber);

        void ResendOwnedAccessoryEvent(ushort vendorId, ushort productId, string serialNumber);

        HidInfo HidGetInfo(string accessoryContextId);

        void HidOpen(string accessoryContextId);

        void HidClose(string accessoryContextId);

        void HidStartReading(string accessoryContextId, string serverContextId, WebResourceWithTimeout callback);

        void HidStopReading(string accessoryContextId);

        void HidWriteReport(string accessoryContextId, HidReport report);

        HidReport HidReadReport(string accessoryContextId, HidReportType reportType);
    }

    public interface IUIConfigurationProxy
    {
        KeyValuePair[] GetUIAttributes();

        UIProfile GetUIProfile();

        TopLevelButtonRecord GetTopLevelButtonRecord(string id);

        void RegisterTopLevelButton(TopLevelButtonRecord record);

        void UnregisterTopLevelButton(string id);
    }

    /// <summary>
    /// The devices' own services are not rebuilt here, so no factory makes a proxy: each reports
    /// its service as not found in the device's discovery tree.
    /// </summary>
    public abstract class DeviceServiceProxyFactory<T> : ProxyFactory<T>
    {
        protected abstract string ResourceType { get; }

        /// <summary>
        /// All four arguments are ignored and the revision in the exception is null, while the
        /// SDK's factories use the tree, hostname and credentials to build a proxy.
        /// </summary>
        public override T CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname, string username, string adminPassword)
        {
            throw new ServiceNotFoundInDiscoveryTreeException(ResourceType, null);
        }
    }

    public class CertificateManagementProxyFactory : DeviceServiceProxyFactory<ICertificateManagementProxy>
    {
        protected override string ResourceType => "OXPd:CertificateManagement";
    }

    public class StatisticsProxyFactory : DeviceServiceProxyFactory<IStatisticsProxy>
    {
        protected override string ResourceType => "OXPd:Statistics";
    }

    public class AuthorizationProxyFactory : DeviceServiceProxyFactory<IAuthorizationProxy>
    {
        protected override string ResourceType => "OXPd:Authorization";
    }

    public class AuthenticationProxyFactory : DeviceServiceProxyFactory<IAuthenticationProxy>
    {
        protected override string ResourceType => "OXPd:Authentication";
    }

    public class AccessoriesProxyFactory : DeviceServiceProxyFactory<IAccessoriesProxy>
    {
        protected override string ResourceType => "OXPd:Accessories";
    }

    public class UIConfigurationProxyFactory : DeviceServiceProxyFactory<IUIConfigurationProxy>
    {
        protected override string ResourceType => "OXPd:UIConfiguration";
    }

    /// <summary>
    /// Reads the statistics agent's payloads: the XML form of the OXPd.Domain.Statistics types.
    /// </summary>
    public static class XMLElementContainerExtensions
    {
        public static JobStatisticsData ToOXPdJobStatisticsData(this XMLElementContainer payload)
        {
            return Deserialize<JobStatisticsData>(payload);
        }

        public static PrintedSheetDeliveredData ToOXPdPrintedSheetDeliveredData(this XMLElementContainer payload)
        {
            return Deserialize<PrintedSheetDeliveredData>(payload);
        }

        public static ScannedSheetDeliveredData ToOXPdScannedSheetDeliveredData(this XMLElementContainer payload)
        {
            return Deserialize<ScannedSheetDeliveredData>(payload);
        }

        private static T Deserialize<T>(XMLElementContainer payload)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new XmlNodeReader(payload.Any.Single()));
        }
    }
}
