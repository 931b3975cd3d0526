// Stand-in for the Konica Minolta OpenAPI SDK: the scan requests and responses.
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using System.Collections.Generic;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens;

namespace KONICAMINOLTA.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests
{
    public class SessionBeginRequest
    {
        public string SessionID { get; set; }

        public PanelLanguage Language { get; set; }
    }

    public class SessionBeginResponse : DevResponse
    {
    }

    public class ApplicationAuthenticateRequest
    {
        public string SessionID { get; set; }

        public string UserName { get; set; }

        public RequestBaseObject BaseObject { get; } = new RequestBaseObject();
    }

    public class ApplicationAuthenticateResponse : DevResponse
    {
        public string UserID { get; set; }

        public string UserName { get; set; }

        public WebServiceAccessInfoRequestType WebServiceAccessInfoRequestType { get; set; }
    }

    public class InitialPanelScreenRequest
    {
        public string SessionID { get; set; }
    }

    public class InitialPanelScreenResponse : DevResponse
    {
        public PanelScreen PanelScreen { get; set; }
    }

    public class SessionEndReport
    {
        public string SessionID { get; set; }
    }

    public class InputControlValidateRequest
    {
        public string SessionID { get; set; }
    }

    public class InputControlValidateResponse : DevResponse
    {
    }

    public class MessageScreenItemsRequest
    {
        public string SessionID { get; set; }

        public string ScreenID { get; set; }

        public string ScreenType { get; set; }
    }

    public class MessageScreenItemsResponse : DevResponse
    {
        public string Text { get; set; }
    }

    public class PanelDialogCloseResponse : DevResponse
    {
    }

    public class PanelDialogItemsResponse : DevResponse
    {
    }

    public class PanelDialogResponse : DevResponse
    {
    }

    public class PanelScreenValidateResponse : DevResponse
    {
    }

    public class SearchSelectionListItemsResponse : DevResponse
    {
    }

    public class ImageTransferSettingResponse : DevResponse
    {
        public ImageTransferSetting ImageTransferSetting { get; set; }
    }

    public class CategoryScreenItemsResponse : DevResponse
    {
    }

    public class PanelScreenRequest
    {
        public string SessionID { get; set; }

        public PanelEventSource EventSource { get; } = new PanelEventSource();
    }

    public class PanelScreenResponse : DevResponse
    {
        public PanelScreen PanelScreen { get; set; }
    }

    public class JobTicketScreenItemsRequest
    {
        public string SessionID { get; set; }

        public string ScreenID { get; set; }

        public string ScreenType { get; set; }

        public string UserID { get; set; }
    }

    public class JobTicketScreenItemsResponse : DevResponse
    {
        public List<JobTicket> JobTicketObjects { get; } = new List<JobTicket>();

        public int TotalLength { get; set; }

        public bool Ended { get; set; }
    }

    public class JobStatusNotifyReport
    {
        public string SessionID { get; set; }

        public string JobID { get; set; }

        public string Status { get; set; }
    }

    public class CustomSettingScreenItemsRequest
    {
        public string SessionID { get; set; }

        public string ScreenID { get; set; }

        public string ScreenType { get; set; }
    }

    public class CustomSettingScreenItemsResponse : DevResponse
    {
        public List<InputControl> InputControls { get; } = new List<InputControl>();
    }

    public class SelectionListItemsRequest
    {
        public string SessionID { get; set; }

        public PanelEventSource EventSource { get; } = new PanelEventSource();

        public int StartIndex { get; set; }
    }

    public class SelectionListItemsResponse : DevResponse
    {
        public int TotalLength { get; set; }

        public SelectionCollection Selections { get; } = new SelectionCollection();

        public bool Ended { get; set; }
    }

    public class CustomSettingValidateRequest
    {
        public string SessionID { get; set; }

        public CustomSettingValue CustomSetting { get; } = new CustomSettingValue();
    }

    public class CustomSettingValidateResponse : DevResponse
    {
    }
}
