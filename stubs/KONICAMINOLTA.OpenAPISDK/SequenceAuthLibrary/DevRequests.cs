// Stand-in for the Konica Minolta OpenAPI SDK: the authentication requests and responses.
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using System.Collections.Generic;
using System.IO;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens;

namespace KONICAMINOLTA.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests
{
    public class DeviceConnectConfirmResponse : AuthDevResponse
    {
    }

    public class UserAuthenticateRequest
    {
        public AuthenticationScreenValue AuthenticationScreen { get; set; }

        public AuthenticationDeviceCardType CardType { get; set; }

        public Stream AuthenticationData { get; set; }

        public PanelLanguage Language { get; set; }
    }

    public class UserAuthenticateResponse : AuthDevResponse
    {
        public bool Completion { get; set; }

        public UserInfo User { get; set; }

        public bool ChangeUserRegistrationScreen { get; set; }
    }

    public class FunctionLimitationRequest
    {
        public string UserID { get; set; }

        public RequestBaseObject BaseObject { get; } = new RequestBaseObject();
    }

    public class FunctionLimitationResponse : AuthDevResponse
    {
        public FunctionLimitation FunctionLimitation { get; } = new FunctionLimitation();
    }

    public class ChargeSettingResponse : AuthDevResponse
    {
    }

    public class CreditResponse : AuthDevResponse
    {
    }

    public class StartupResponse : AuthDevResponse
    {
        public MyPanelSetting MyPanel { get; } = new MyPanelSetting();

        public DefaultApplicationSetting DefaultApplication { get; } = new DefaultApplicationSetting();
    }

    public class LogoutNotifyRequest
    {
        public string UserID { get; set; }
    }

    public class LogoutNotifyResponse : AuthDevResponse
    {
    }

    public class CreditReturnRequest
    {
        public string UserID { get; set; }
    }

    public class CreditReturnResponse : AuthDevResponse
    {
    }

    public class CounterTicketResponse : AuthDevResponse
    {
        public CounterTicket CounterTicket { get; } = new CounterTicket();
    }

    public class CounterTicketReturnRequest
    {
        public string UserID { get; set; }
    }

    public class CounterTicketReturnResponse : AuthDevResponse
    {
    }

    public class CounterNotifyRequest
    {
        public string CounterID { get; set; }

        public string UserID { get; set; }

        public Counter Counter { get; } = new Counter();

        public NotifyJob Job { get; } = new NotifyJob();
    }

    public class CounterNotifyResponse : AuthDevResponse
    {
    }

    public class UserRegistrationScreenRequest
    {
        public PanelLanguage Language { get; set; }
    }

    public class UserRegistrationScreenResponse : AuthDevResponse
    {
        public UserRegistrationScreen UserRegistrationScreen { get; set; }
    }

    public class UserRegistrationScreenItemsRequest
    {
        public PanelLanguage Language { get; set; }
    }

    public class UserRegistrationScreenItemsResponse : AuthDevResponse
    {
        public List<InputControl> InputControls { get; } = new List<InputControl>();
    }
}
