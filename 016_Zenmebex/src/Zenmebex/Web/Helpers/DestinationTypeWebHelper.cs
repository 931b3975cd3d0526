using System;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// Maps destination types to credential types and to icon names for the views.
    /// </summary>
    public static class DestinationTypeWebHelper
    {
        public static CredentialType MapCredential(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.Box:
                    return CredentialType.BoxToken;
                case DestinationTypes.Dropbox:
                    return CredentialType.DropBoxToken;
                case DestinationTypes.GoogleDrive:
                    return CredentialType.GoogleDriveToken;
                case DestinationTypes.OneDrive:
                    return CredentialType.OneDrivePersonalToken;
                case DestinationTypes.OneDriveForBusiness:
                    return CredentialType.OneDriveBusinessToken;
                case DestinationTypes.Sharepoint:
                    return CredentialType.SharepointToken;
                default:
                    // Any destination without a credential type makes this throw, so a new enum
                    // value needs a case here.
                    throw new NotImplementedException();
            }
        }

        public static bool HasIcon(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.Dropbox:
                case DestinationTypes.GoogleDrive:
                    return true;
                default:
                    return false;
            }
        }

        public static string IconName(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.Box:
                    // The prefixes ending in a dash are completed elsewhere; the two "fab" values
                    // are complete Font Awesome classes.
                    return "box-";
                case DestinationTypes.Dropbox:
                    return "fab fa-dropbox";
                case DestinationTypes.GoogleDrive:
                    return "fab fa-google-drive";
                case DestinationTypes.OneDrive:
                case DestinationTypes.OneDriveForBusiness:
                    return "onedrive-";
                case DestinationTypes.Sharepoint:
                    return "sharepoint-";
                default:
                    return "";
            }
        }
    }
}
