// Stand-in for the Konica Minolta OpenAPI SDK: what every request from a device carries.
using System;

namespace KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade
{
    /// <summary>
    /// A request a device sent to one of the servers: the device's addresses.
    /// </summary>
    public class DevRequestEventArgs : EventArgs
    {
        public string IPAddress { get; set; }

        public string MacAddress { get; set; }
    }

    /// <summary>
    /// The answer to a device's request.
    /// </summary>
    public class DevResponse
    {
        public bool Result { get; set; }
    }

    /// <summary>
    /// The session's user as the device knows it.
    /// </summary>
    public class RequestUser
    {
        public string ID { get; set; }

        public string Name { get; set; }
    }

    public class RequestBaseObject
    {
        public RequestUser User { get; } = new RequestUser();
    }

    /// <summary>
    /// The panel control and screen that raised a request.
    /// </summary>
    public class PanelEventSource
    {
        public string ControlID { get; set; }

        public string ScreenID { get; set; }
    }

    public enum PanelLanguage
    {
        Japanese,
        English,
        German,
        French,
        Italian,
        Spanish,
        Dutch,
        Czech,
        Polish,
        Russian
    }

    public enum WebServiceAccessInfoRequestType
    {
        None,
        Basic,
        Optional
    }
}
