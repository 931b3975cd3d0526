// Stand-in for the Konica Minolta OpenAPI SDK: the scan server and the requests it raises.
using System;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using KONICAMINOLTA.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests;

namespace KONICAMINOLTA.OpenAPISDK.SequenceScanLibrary.Facade
{
    /// <summary>
    /// The scan server that devices connect to. It raises an event for each request a device
    /// sends; the stand-in raises them for the requests sent to its port (SDKServicePointManager).
    /// </summary>
    public class ScanServer : SDKServer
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

        public event EventHandler<ImageTransferSettingRequestEventArgs> ImageTransferSettingRequest;

        public event EventHandler<CategoryScreenItemsEventArgs> CategoryScreenItemsRequest;

        public event EventHandler<PanelScreenRequestEventArgs> PanelScreenRequest;

        public event EventHandler<JobTicketScreenItemsRequestEventArgs> JobTicketScreenItemsRequest;

        public event EventHandler<JobStatusNotifyEventArgs> JobStatusNotify;

        public event EventHandler<CustomSettingScreenItemsRequestEventArgs> CustomSettingScreenItemsRequest;

        public event EventHandler<SelectionListItemsRequestEventArgs> SelectionListItemsRequest;

        public event EventHandler<CustomSettingValidateEventArgs> CustomSettingValidate;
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

    public class ImageTransferSettingRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.ImageTransferSettingResponse Response { get; } = new DevRequests.ImageTransferSettingResponse();
    }

    public class CategoryScreenItemsEventArgs : DevRequestEventArgs
    {
        public DevRequests.CategoryScreenItemsResponse Response { get; } = new DevRequests.CategoryScreenItemsResponse();
    }

    public class PanelScreenRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.PanelScreenRequest Request { get; } = new DevRequests.PanelScreenRequest();

        public DevRequests.PanelScreenResponse Response { get; } = new DevRequests.PanelScreenResponse();
    }

    public class JobTicketScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.JobTicketScreenItemsRequest Request { get; } = new DevRequests.JobTicketScreenItemsRequest();

        public DevRequests.JobTicketScreenItemsResponse Response { get; } = new DevRequests.JobTicketScreenItemsResponse();
    }

    public class JobStatusNotifyEventArgs : DevRequestEventArgs
    {
        public DevRequests.JobStatusNotifyReport Report { get; } = new DevRequests.JobStatusNotifyReport();
    }

    public class CustomSettingScreenItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.CustomSettingScreenItemsRequest Request { get; } = new DevRequests.CustomSettingScreenItemsRequest();

        public DevRequests.CustomSettingScreenItemsResponse Response { get; } = new DevRequests.CustomSettingScreenItemsResponse();
    }

    public class SelectionListItemsRequestEventArgs : DevRequestEventArgs
    {
        public DevRequests.SelectionListItemsRequest Request { get; } = new DevRequests.SelectionListItemsRequest();

        public DevRequests.SelectionListItemsResponse Response { get; } = new DevRequests.SelectionListItemsResponse();
    }

    public class CustomSettingValidateEventArgs : DevRequestEventArgs
    {
        public DevRequests.CustomSettingValidateRequest Request { get; } = new DevRequests.CustomSettingValidateRequest();

        public DevRequests.CustomSettingValidateResponse Response { get; } = new DevRequests.CustomSettingValidateResponse();
    }
}
