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

        WebDAV = 14,

        Spooler = 15,

        Cloud = 16,

        S3Bucket = 17,

        Ftps = 18,

        // The queue connector whose jobs wait for the panels (016 Api/Connector, Mfp Simple).
        PopPrint = 19,

        // Connector of pre-defined jobs (016 Api/ConnectorItems).
        UploadRedirect = 20
    }
}
