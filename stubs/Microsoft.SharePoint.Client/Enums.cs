// Stand-in for Microsoft.SharePoint.Client: the enumerations the callers use, with the library's values.
namespace Microsoft.SharePoint.Client
{
    public enum ClientAuthenticationMode
    {
        Default = 0,
        FormsAuthentication = 1,
        Anonymous = 2
    }

    /// <summary>
    /// Only three of the library's values; kinds such as Survey and Issue are left out.
    /// </summary>
    public enum BaseType
    {
        None = -1,
        GenericList = 0,
        DocumentLibrary = 1
    }

    public enum ListTemplateType
    {
        GenericList = 100,
        DocumentLibrary = 101
    }

    public enum CheckOutType
    {
        Online = 0,
        Offline = 1,
        None = 2
    }

    public enum CheckinType
    {
        MinorCheckIn = 0,
        MajorCheckIn = 1,
        OverwriteCheckIn = 2
    }
}
