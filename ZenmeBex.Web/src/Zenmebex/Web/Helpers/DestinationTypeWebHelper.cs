/*
 * Maps each cloud destination type to the credential type it stores and to the icon text shown for
 * it.
 */
using System;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers
{
    public static class DestinationTypeWebHelper
    {
        /// <summary>
        /// Throws NotImplementedException for any destination type not listed here.
        /// </summary>
        public static CredentialType MapCredential(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.Box:
                    return CredentialType.BoxToken;
                case DestinationTypes.DropBox:
                    return CredentialType.DropBoxToken;
                case DestinationTypes.GoogleDrive:
                    return CredentialType.GoogleDriveToken;
                case DestinationTypes.OneDrivePersonal:
                    return CredentialType.OneDrivePersonalToken;
                case DestinationTypes.OneDriveBusiness:
                    return CredentialType.OneDriveBusinessToken;
                case DestinationTypes.SharePoint:
                    return CredentialType.SharepointToken;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// True only for DropBox and GoogleDrive, whose IconName is a complete icon class pair; the
        /// other listed types return text ending in a hyphen.
        /// </summary>
        public static bool HasIcon(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.DropBox:
                case DestinationTypes.GoogleDrive:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlisted types give an empty string; OneDrivePersonal and OneDriveBusiness share one
        /// value.
        /// </summary>
        public static string IconName(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.Box:
                    return "box-";
                case DestinationTypes.DropBox:
                    return "fab fa-dropbox";
                case DestinationTypes.GoogleDrive:
                    return "fab fa-google-drive";
                case DestinationTypes.OneDrivePersonal:
                case DestinationTypes.OneDriveBusiness:
                    return "onedrive-";
                case DestinationTypes.SharePoint:
                    return "sharepoint-";
                default:
                    return "";
            }
        }
    }
}
