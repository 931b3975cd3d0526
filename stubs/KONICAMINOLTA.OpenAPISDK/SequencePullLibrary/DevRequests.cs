// Stand-in for the Konica Minolta OpenAPI SDK: the pull print requests and responses.
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using System.Collections.Generic;
using System.IO;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;

namespace KONICAMINOLTA.OpenAPISDK.SequencePullLibrary.Facade.DevRequests
{
    public class SessionBeginRequest
    {
        public string SessionID { get; set; }

        public PanelLanguage Language { get; set; }
    }

    public class SessionBeginResponse : DevResponse
    {
        public string SessionID { get; set; }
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

    public class PrintSettingResponse : DevResponse
    {
        public PrintSetting PrintSetting { get; } = new PrintSetting();
    }

    public class PrintLimitNotifyResponse : DevResponse
    {
    }

    public class DirectoryScreenItemsRequest
    {
        public string SessionID { get; set; }
    }

    public class DirectoryScreenItemsResponse : DevResponse
    {
        public List<DirectoryControl> DirectoryControls { get; } = new List<DirectoryControl>();
    }

    public class PanelScreenRequest
    {
        public string SessionID { get; set; }

        public PanelEventSource EventSource { get; } = new PanelEventSource();
    }

    public class PanelScreenResponse : DevResponse
    {
        public PanelScreen PanelScreen { get; set; }

        public bool Validate { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class PrintObjectScreenItemsRequest
    {
        public string SessionID { get; set; }

        public string ScreenID { get; set; }

        public string UserID { get; set; }

        public int StartIndex { get; set; }

        public int Length { get; set; }
    }

    public class PrintObjectScreenItemsResponse : DevResponse
    {
        public int TotalLength { get; set; }

        public bool Ended { get; set; }

        public List<PrintObject> PrintObjects { get; } = new List<PrintObject>();
    }

    public class PrintObjectDeleteRequest
    {
        public string SessionID { get; set; }

        public string UserID { get; set; }

        public bool SelectAll { get; set; }

        public string DirectoryNode { get; set; }

        public List<SelectedPrintObject> SelectedPrintObjects { get; } = new List<SelectedPrintObject>();
    }

    public class PrintObjectDeleteResponse : DevResponse
    {
    }

    public class JobStartRequest
    {
        public string SessionID { get; set; }

        public string UserID { get; set; }

        public JobPrintSetting PrintSetting { get; } = new JobPrintSetting();

        public bool IsSelectAll { get; set; }

        public string DirectoryNode { get; set; }

        public List<SelectedPrintObject> SelectedPrintObjects { get; } = new List<SelectedPrintObject>();
    }

    public class JobStartResponse : DevResponse
    {
        public string JobStartMessage { get; set; }
    }

    public class BitmapScreenItemsRequest
    {
        public string SessionID { get; set; }

        public string ScreenID { get; set; }
    }

    public class BitmapScreenItemsResponse : DevResponse
    {
        public string Text { get; set; }

        public Stream FileStream { get; set; }
    }

    public class ApplicationAuthenticateWithScreenResponse : DevResponse
    {
    }

    public class AuthenticationScreenItemsResponse : DevResponse
    {
    }

    public class CustomSettingScreenCloseResponse : DevResponse
    {
    }

    public class CustomSettingScreenItemsResponse : DevResponse
    {
    }

    public class SelectionListItemsResponse : DevResponse
    {
    }

    public class ServerStatusScreenItemsResponse : DevResponse
    {
    }

    public class WebServiceAccessInfoWithOptionalScreenResponse : DevResponse
    {
    }

    public class WebServicesAccessInfoScreenItemsResponse : DevResponse
    {
    }
}
