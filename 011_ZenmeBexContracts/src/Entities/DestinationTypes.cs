using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Where scan output is delivered; values are stored, so add new ones only at the end.
    /// </summary>
    [LocalizableEnum]
    public enum DestinationTypes
    {
        /// <summary>
        /// SharePoint and SharePointOnline are separate targets.
        /// </summary>
        Email,

        Folder,

        Ftp,

        SharePoint,

        GoogleDrive,

        Script,

        ZenmeBex,

        DropBox,

        Mailbox,

        SharedQ,

        OneDrivePersonal,

        OneDriveBusiness,

        Box,

        SharePointOnline,

        Zenmebex = ZenmeBex,

        OneDrive = OneDrivePersonal,

        OneDriveForBusiness = OneDriveBusiness,

        MyDocumentsSpool = SharedQ,

        WebDAV = 14,

        Spooler = 15,

        Cloud = 16,

        // Names the web application (016) uses.
        Dropbox = DropBox,

        Sharepoint = SharePoint,

        SharepointOnline = SharePointOnline,

        BusinessOneDrive = OneDriveBusiness,

        WebDav = WebDAV,

        Smb = Folder,

        S3Bucket = 17,

        Ftps = 18,

        PopPrint = 19,

        // The queue connector of the Simple panel (016 Mfp Simple), counted as PopPrint by Api/Connector.
        Queue = PopPrint,

        // Connector of pre-defined jobs (016 Api/ConnectorItems).
        UploadRedirect = 20
    }
}
