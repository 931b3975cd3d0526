// Stand-in for the HP OXPd SDK (OXPdLib), namespaces OXPd.Service.*: the callback contracts the
// server hosts (SOAP through WCF) and the records it registers on a device; only the members the
// code calls.
using System;
using System.ServiceModel;
using OXPd.Common;
using OXPd.Domain.Security;

namespace OXPd.Service.StatisticsAgent
{
    [ServiceContract, XmlSerializerFormat]
    public interface IStatisticsAgentService
    {
        [OperationContract]
        Ack EndJobNotification(string deviceId, string jobId, uint ordinal, XMLElementContainer payload, string serverContextId);

        [OperationContract]
        void PrintedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId);

        [OperationContract]
        void ScannedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId);
    }
}

namespace OXPd.Service.Statistics
{
    public class StatisticsAgentRecord
    {
        public string id { get; set; }
        public string name { get; set; }
        public string serverContextId { get; set; }
        public LocalizedString[] localizedName { get; set; }
        public LocalizedString[] localizedDescription { get; set; }
        public WebResourceWithTimeoutAndRetry statisticsAgent { get; set; }
        public bool ackRequiredForDelete { get; set; }
        public bool enablePrintedSheetDeliveredNotification { get; set; }
        public bool enableScannedSheetDeliveredNotification { get; set; }
    }
}

namespace OXPd.Service.AuthenticationAgent
{
    public enum PrePromptResultCode
    {
        DO_NOTHING,
        PROMPT,
        USER_AUTHENTICATED,
        FAIL
    }

    public enum PostPromptResultCode
    {
        DO_NOTHING,
        USER_AUTHENTICATED,
        FAIL
    }

    public class UserPreferences
    {
        public string autoLaunchAppAccessPointId { get; set; }
    }

    public class AuthenticationInfo
    {
        public AuthenticatedUserInfo authenticatedUserInfo { get; set; }
        public UserPreferences userPreferences { get; set; }
    }

    public class PrePromptResult
    {
        public PrePromptResultCode resultCode { get; set; }
        public AuthenticationInfo authenticationInfo { get; set; }
        public string failureMessage { get; set; }
    }

    public class PostPromptResult
    {
        public PostPromptResultCode resultCode { get; set; }
        public AuthenticationInfo authenticationInfo { get; set; }
        public string failureMessage { get; set; }
    }

    [ServiceContract, XmlSerializerFormat]
    public interface IAuthenticationAgentService
    {
        [OperationContract]
        PrePromptResult GetPrePromptResult(string authenticationContextId, string languageCode, string serverContextId);

        [OperationContract]
        PostPromptResult GetPostPromptResult(string authenticationContextId, string languageCode, string serverContextId);

        [OperationContract]
        void SignOutNotification(string authenticationContextId, string serverContextId);
    }
}

namespace OXPd.Service.Authentication
{
    public class AuthenticationAgentRecord
    {
        public string id { get; set; }
        public string name { get; set; }
        public LocalizedString[] localizedName { get; set; }
        public LocalizedString[] localizedDescription { get; set; }
        public string serverContextId { get; set; }
        public bool enablePrePromptCheck { get; set; }
        public BrowserTargetCommon userPromptTarget { get; set; }
        public WebResourceWithTimeout authenticationAgent { get; set; }
        public bool enableSignoutNotification { get; set; }
        public int signoutNotificationMaxRetries { get; set; }
        public int signoutNotificationRetryInterval { get; set; }
    }
}

namespace OXPd.Service.AuthorizationAgent
{
    public class UserAuthorizationData
    {
    }

    public class UserAuthorizationResult
    {
        public string[] userPermissionSet { get; set; }
    }

    public class ChangeNotificationEventData
    {
    }

    [ServiceContract, XmlSerializerFormat]
    public interface IAuthorizationAgentService
    {
        [OperationContract]
        UserAuthorizationResult AuthorizeUser(UserAuthorizationData userAuthorizationData, string serverContextId);

        [OperationContract]
        void ChangeNotification(ChangeNotificationEventData changeNotificationEventData, string serverContextId);
    }
}

namespace OXPd.Service.Authorization
{
    public class ProxyConfiguration
    {
        public string id { get; set; }
        public string name { get; set; }
        public LocalizedString[] localizedName { get; set; }
        public LocalizedString[] localizedDescription { get; set; }
        public string serverContextId { get; set; }
        public bool enableSignInChoice { get; set; }
        public WebResourceWithTimeout authorizationAgent { get; set; }
        public string[] guestPermissionSet { get; set; }
        public string defaultSignInMethod { get; set; }
        public bool enableChangeNotification { get; set; }
        public int changeNotificationMaxRetries { get; set; }
        public int changeNotificationRetryInterval { get; set; }
    }
}

namespace OXPd.Service.Accessories
{
    public enum HidReportType
    {
        Input,
        Output,
        Feature
    }

    public class HidReport
    {
        public HidReportType reportType { get; set; }
        public byte[] data { get; set; }
    }

    public class HidReportEventData
    {
        public ushort vendorId { get; set; }
        public ushort productId { get; set; }
        public uint ordinal { get; set; }
        public string serverContextId { get; set; }
        public HidReport[] reports { get; set; }
    }

    public enum OwnedAccessoryEventCode
    {
        EndpointEnabled,
        RemoteDeviceEvent,
        RemoteDevicePeerDisconnected
    }

    public class OwnedAccessoryEventData
    {
        public OwnedAccessoryEventCode eventCode { get; set; }
        public string accessoryContextId { get; set; }
        public string serverContextId { get; set; }
        public ushort vendorId { get; set; }
        public ushort productId { get; set; }
    }

    public class OwnedAccessoryRecord
    {
        public ushort vendorId { get; set; }
        public ushort productId { get; set; }
        public string serverContextId { get; set; }
        public WebResourceWithTimeout callback { get; set; }
    }

    public class HidInfo
    {
        public bool isReading { get; set; }
    }

    [ServiceContract, XmlSerializerFormat]
    public interface IAccessoriesServiceCallback
    {
        [OperationContract]
        void HidReportEvent(HidReportEventData hid);

        [OperationContract]
        void OwnedAccessoryEvent(OwnedAccessoryEventData ownedAccessoryEventData);
    }
}

namespace OXPd.Service.Scan
{
    public enum ResultCode
    {
        OK,
        Failed
    }

    public class ScanJobStatus
    {
        public ResultCode resultCode { get; set; }
    }

    public enum ScanJobEventCode
    {
        Unknown
    }

    public class ScanJobEventCodeWithTimestamp
    {
        public ScanJobEventCode eventCode { get; set; }
    }

    public class ScanJobEventData
    {
        public string serverContextId { get; set; }
        public ScanJobStatus status { get; set; }
        public ScanJobEventCodeWithTimestamp[] eventCodesWithTimestamps { get; set; }
    }

    [ServiceContract, XmlSerializerFormat]
    public interface IScanServiceCallback
    {
        [OperationContract]
        void ScanJobEvent(ScanJobEventData data);
    }
}

namespace OXPd.Service.UIConfiguration
{
    public class BrowserTarget
    {
        public string initialPostQueryFormatString { get; set; }
        public WebResource webApplication { get; set; }
    }

    public class TopLevelButtonRecord
    {
        public string id { get; set; }
        public LocalizedString[] title { get; set; }
        public LocalizedString[] description { get; set; }
        public int requestedPosition { get; set; }
        public BrowserTarget browserTarget { get; set; }
        public byte[] icon { get; set; }
    }

    public class UIProfile
    {
        public uint buttonIconWidth { get; set; }
        public uint buttonIconHeight { get; set; }
    }
}
