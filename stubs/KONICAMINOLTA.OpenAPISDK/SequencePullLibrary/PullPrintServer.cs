// Stand-in for the Konica Minolta OpenAPI SDK: the pull print server and the requests it raises.
using System;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;

namespace KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade
{
    /// <summary>
    /// The pull print server that devices connect to. It raises an event for each request a device
    /// sends; the stand-in raises them for the requests sent to its port (SDKServicePointManager).
    /// </summary>
    public class PullPrintServer : SDKServer
    {
        public event EventHandler<SessionBeginEventArgs> SessionBegin;

        public event EventHandler<ApplicationAuthenticateEventArgs> ApplicationAuthenticate;

        public event EventHandler<InitialPanelScreenRequestEventArgs> InitialPanelScreenRequest;

        public event EventHandler<SessionEndEventArgs> SessionEnd;

        public event EventHandler<InputControlValidateEventArgs> InputControlValidate;

        public event EventHandler<MessageScreenItemsRequestEventArgs> MessageScreenItemsRequest;

        public event EventHandler<PanelDialogCloseEventArgs> PanelDialogClose;

        public event EventHandler<PanelDialogItemsRequestEventArgs> PanelDialogItemsRequest;

        public event EventHandler<PanelDialogRequestEventArgs> PanelDialogRequest;

        public event EventHandler<PanelScreenValidateEventArgs> PanelScreenValidate;

        public event EventHandler<SearchSelectionListItemsRequestEventArgs> SearchSelectionListItemsRequest;

        public event EventHandler<PrintSettingRequestEventArgs> PrintSettingRequest;

        public event EventHandler<PrintLimitNotifyEventArgs> PrintLimitNotify;

        public event EventHandler<DirectoryScreenItemsRequestEventArgs> DirectoryScreenItemsRequest;

        public event EventHandler<PanelScreenRequestEventArgs> PanelScreenRequest;

        public event EventHandler<PrintObjectScreenItemsRequestEventArgs> PrintObjectScreenItemsRequest;

        public event EventHandler<PrintObjectDeleteEventArgs> PrintObjectDelete;

        public event EventHandler<JobStartEventArgs> JobStart;

        public event EventHandler<BitmapScreenItemsRequestEventArgs> BitmapScreenItemsRequest;

        public event EventHandler<ApplicationAuthenticateWithScreenEventArgs> ApplicationAuthenticateWithScreen;

        public event EventHandler<AuthenticationScreenItemsRequestEventArgs> AuthenticationScreenItemsRequest;

        public event EventHandler<CustomSettingScreenCloseEventArgs> CustomSettingScreenClose;

        public event EventHandler<CustomSettingScreenItemsRequestEventArgs> CustomSettingScreenItemsRequest;

        public event EventHandler<SelectionListItemsRequestEventArgs> SelectionListItemsRequest;

        public event EventHandler<ServerStatusScreenItemsRequestEventArgs> ServerStatusScreenItemsRequest;

        public event EventHandler<WebServiceAccessInfoWithOptionalScreenEventArgs> WebServiceAccessInfoWithOptionalScreen;

        public event EventHandler<WebServicesAccessInfoScreenItemsEventArgs> WebServicesAccessInfoScreenItemsRequest;

        public event EventHandler<JobStatusNotifyEventArgs> JobStatusNotify;
    }

    public class SessionBeginEventArgs : DevRequestEventArgs
    {
        public DevRequests.SessionBeginRequest Request { get; } = new DevRequests.SessionBeginRequest();

        public DevRequests.SessionBeginResponse Response { get; } = new DevRequests.SessionBeginResponse();
    }

    public class ApplicationAuthenticateEventArgs : DevRequestEventArgs
    {
        public DevRequests.ApplicationAuthenticateRequest Request { get; } = new DevRequests.ApplicationAuthenticateRequest();

        public DevRequests.ApplicationAuthenticateResponse Response { get; } = new DevRequests.ApplicationAuthenticateResponse();
    }

    public class InitialPanelScreenRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.InitialPanelScreenRequest Request { get; } = new DevRequests.InitialPanelScreenRequest();

        public DevRequests.InitialPanelScreenResponse Response { get; } = new DevRequests.InitialPanelScreenResponse();
    }

    public class SessionEndEventArgs : DevRequestEventArgs
    {
        public DevRequests.SessionEndReport Report { get; } = new DevRequests.SessionEndReport();
    }

    public class InputControlValidateEventArgs : DevRequestEventArgs
    {
        public DevRequests.InputControlValidateRequest Request { get; } = new DevRequests.InputControlValidateRequest();

        public DevRequests.InputControlValidateResponse Response { get; } = new DevRequests.InputControlValidateResponse();
    }

    public class MessageScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.MessageScreenItemsRequest Request { get; } = new DevRequests.MessageScreenItemsRequest();

        public DevRequests.MessageScreenItemsResponse Response { get; } = new DevRequests.MessageScreenItemsResponse();
    }

    public class PanelDialogCloseEventArgs : DevRequestEventArgs
    {
        public DevRequests.PanelDialogCloseResponse Response { get; } = new DevRequests.PanelDialogCloseResponse();
    }

    public class PanelDialogItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.PanelDialogItemsResponse Response { get; } = new DevRequests.PanelDialogItemsResponse();
    }

    public class PanelDialogRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.PanelDialogResponse Response { get; } = new DevRequests.PanelDialogResponse();
    }

    public class PanelScreenValidateEventArgs : DevRequestEventArgs
    {
        public DevRequests.PanelScreenValidateResponse Response { get; } = new DevRequests.PanelScreenValidateResponse();
    }

    public class SearchSelectionListItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.SearchSelectionListItemsResponse Response { get; } = new DevRequests.SearchSelectionListItemsResponse();
    }

    public class PrintSettingRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.PrintSettingResponse Response { get; } = new DevRequests.PrintSettingResponse();
    }

    public class PrintLimitNotifyEventArgs : DevRequestEventArgs
    {
        public DevRequests.PrintLimitNotifyResponse Response { get; } = new DevRequests.PrintLimitNotifyResponse();
    }

    public class DirectoryScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.DirectoryScreenItemsRequest Request { get; } = new DevRequests.DirectoryScreenItemsRequest();

        public DevRequests.DirectoryScreenItemsResponse Response { get; } = new DevRequests.DirectoryScreenItemsResponse();
    }

    public class PanelScreenRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.PanelScreenRequest Request { get; } = new DevRequests.PanelScreenRequest();

        public DevRequests.PanelScreenResponse Response { get; } = new DevRequests.PanelScreenResponse();
    }

    public class PrintObjectScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.PrintObjectScreenItemsRequest Request { get; } = new DevRequests.PrintObjectScreenItemsRequest();

        public DevRequests.PrintObjectScreenItemsResponse Response { get; } = new DevRequests.PrintObjectScreenItemsResponse();
    }

    public class PrintObjectDeleteEventArgs : DevRequestEventArgs
    {
        public DevRequests.PrintObjectDeleteRequest Request { get; } = new DevRequests.PrintObjectDeleteRequest();

        public DevRequests.PrintObjectDeleteResponse Response { get; } = new DevRequests.PrintObjectDeleteResponse();
    }

    public class JobStartEventArgs : DevRequestEventArgs
    {
        public DevRequests.JobStartRequest Request { get; } = new DevRequests.JobStartRequest();

        public DevRequests.JobStartResponse Response { get; } = new DevRequests.JobStartResponse();
    }

    public class BitmapScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.BitmapScreenItemsRequest Request { get; } = new DevRequests.BitmapScreenItemsRequest();

        public DevRequests.BitmapScreenItemsResponse Response { get; } = new DevRequests.BitmapScreenItemsResponse();
    }

    public class ApplicationAuthenticateWithScreenEventArgs : DevRequestEventArgs
    {
        public DevRequests.ApplicationAuthenticateWithScreenResponse Response { get; } = new DevRequests.ApplicationAuthenticateWithScreenResponse();
    }

    public class AuthenticationScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.AuthenticationScreenItemsResponse Response { get; } = new DevRequests.AuthenticationScreenItemsResponse();
    }

    public class CustomSettingScreenCloseEventArgs : DevRequestEventArgs
    {
        public DevRequests.CustomSettingScreenCloseResponse Response { get; } = new DevRequests.CustomSettingScreenCloseResponse();
    }

    public class CustomSettingScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.CustomSettingScreenItemsResponse Response { get; } = new DevRequests.CustomSettingScreenItemsResponse();
    }

    public class SelectionListItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.SelectionListItemsResponse Response { get; } = new DevRequests.SelectionListItemsResponse();
    }

    public class ServerStatusScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.ServerStatusScreenItemsResponse Response { get; } = new DevRequests.ServerStatusScreenItemsResponse();
    }

    public class WebServiceAccessInfoWithOptionalScreenEventArgs : DevRequestEventArgs
    {
        public DevRequests.WebServiceAccessInfoWithOptionalScreenResponse Response { get; } = new DevRequests.WebServiceAccessInfoWithOptionalScreenResponse();
    }

    public class WebServicesAccessInfoScreenItemsEventArgs : DevRequestEventArgs
    {
        public DevRequests.WebServicesAccessInfoScreenItemsResponse Response { get; } = new DevRequests.WebServicesAccessInfoScreenItemsResponse();
    }

    public class JobStatusNotifyEventArgs : DevRequestEventArgs
    {
    }
}
