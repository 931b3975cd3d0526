// Stand-in for the Konica Minolta OpenAPI SDK: the authentication server and the requests it raises.
using System;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;

namespace KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade
{
    /// <summary>
    /// The authentication server that devices connect to. It raises an event for each request a device
    /// sends; the stand-in raises them for the requests sent to its port (SDKServicePointManager).
    /// </summary>
    public class AuthServer : SDKServer
    {
        public event EventHandler<DeviceConnectConfirmEventArgs> DeviceConnectConfirm;

        public event EventHandler<UserAuthenticateEventArgs> UserAuthenticate;

        public event EventHandler<FunctionLimitationRequestEventArgs> FunctionLimitationRequest;

        public event EventHandler<ChargeSettingRequestEventArgs> ChargeSettingRequest;

        public event EventHandler<CreditRequestEventArgs> CreditRequest;

        public event EventHandler<StartupRequestEventArgs> StartupRequest;

        public event EventHandler<LogoutNotifyEventArgs> LogoutNotify;

        public event EventHandler<CreditReturnEventArgs> CreditReturn;

        public event EventHandler<CounterTicketRequestEventArgs> CounterTicketRequest;

        public event EventHandler<CounterTicketReturnEventArgs> CounterTicketReturn;

        public event EventHandler<CounterNotifyEvetArgs> CounterNotify;

        public event EventHandler<UserRegistrationScreenRequestEventArgs> UserRegistrationScreenRequest;

        public event EventHandler<UserRegistrationScreenItemsRequestEventArgs> UserRegistrationScreenItemsRequest;
    }

    public class DeviceConnectConfirmEventArgs : DevRequestEventArgs
    {
        public DevRequests.DeviceConnectConfirmResponse Response { get; } = new DevRequests.DeviceConnectConfirmResponse();
    }

    public class UserAuthenticateEventArgs : DevRequestEventArgs
    {
        public DevRequests.UserAuthenticateRequest Request { get; } = new DevRequests.UserAuthenticateRequest();

        public DevRequests.UserAuthenticateResponse Response { get; } = new DevRequests.UserAuthenticateResponse();
    }

    public class FunctionLimitationRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.FunctionLimitationRequest Request { get; } = new DevRequests.FunctionLimitationRequest();

        public DevRequests.FunctionLimitationResponse Response { get; } = new DevRequests.FunctionLimitationResponse();
    }

    public class ChargeSettingRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.ChargeSettingResponse Response { get; } = new DevRequests.ChargeSettingResponse();
    }

    public class CreditRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.CreditResponse Response { get; } = new DevRequests.CreditResponse();
    }

    public class StartupRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.StartupResponse Response { get; } = new DevRequests.StartupResponse();
    }

    public class LogoutNotifyEventArgs : DevRequestEventArgs
    {
        public DevRequests.LogoutNotifyRequest Request { get; } = new DevRequests.LogoutNotifyRequest();

        public DevRequests.LogoutNotifyResponse Response { get; } = new DevRequests.LogoutNotifyResponse();
    }

    public class CreditReturnEventArgs : DevRequestEventArgs
    {
        public DevRequests.CreditReturnRequest Request { get; } = new DevRequests.CreditReturnRequest();

        public DevRequests.CreditReturnResponse Response { get; } = new DevRequests.CreditReturnResponse();
    }

    public class CounterTicketRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.CounterTicketResponse Response { get; } = new DevRequests.CounterTicketResponse();
    }

    public class CounterTicketReturnEventArgs : DevRequestEventArgs
    {
        public DevRequests.CounterTicketReturnRequest Request { get; } = new DevRequests.CounterTicketReturnRequest();

        public DevRequests.CounterTicketReturnResponse Response { get; } = new DevRequests.CounterTicketReturnResponse();
    }

    public class CounterNotifyEvetArgs : DevRequestEventArgs
    {
        public DevRequests.CounterNotifyRequest Request { get; } = new DevRequests.CounterNotifyRequest();

        public DevRequests.CounterNotifyResponse Response { get; } = new DevRequests.CounterNotifyResponse();
    }

    public class UserRegistrationScreenRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.UserRegistrationScreenRequest Request { get; } = new DevRequests.UserRegistrationScreenRequest();

        public DevRequests.UserRegistrationScreenResponse Response { get; } = new DevRequests.UserRegistrationScreenResponse();
    }

    public class UserRegistrationScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.UserRegistrationScreenItemsRequest Request { get; } = new DevRequests.UserRegistrationScreenItemsRequest();

        public DevRequests.UserRegistrationScreenItemsResponse Response { get; } = new DevRequests.UserRegistrationScreenItemsResponse();
    }
}
