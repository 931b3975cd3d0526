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

        Spooler = 15
    }
}
