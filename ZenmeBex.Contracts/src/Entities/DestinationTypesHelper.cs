/*
 * Extension methods that classify destination types by what they allow: scanning, printing, OAuth
 * sign-in, terminal listing and title reloading. IsVisibleOnTerminal builds on SupportsPrint, so
 * adding a type to SupportsPrint also shows it on terminals.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public static class DestinationTypesHelper
    {
        /// <summary>
        /// Everything except Mailbox and SharedQ accepts scans, so any type not named here supports
        /// scanning.
        /// </summary>
        public static bool SupportsScan(this DestinationTypes input)
        {
            return input != DestinationTypes.Mailbox && input != DestinationTypes.SharedQ;
        }

        /// <summary>
        /// Only the listed types return true; Mailbox and SharedQ are print-only, since
        /// SupportsScan excludes them.
        /// </summary>
        public static bool SupportsPrint(this DestinationTypes input)
        {
            switch (input)
            {
                case DestinationTypes.Folder:
                case DestinationTypes.GoogleDrive:
                case DestinationTypes.DropBox:
                case DestinationTypes.Mailbox:
                case DestinationTypes.SharedQ:
                case DestinationTypes.OneDrivePersonal:
                case DestinationTypes.OneDriveBusiness:
                case DestinationTypes.Box:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// SharePointOnline signs in through OAuth but is not in SupportsPrint.
        /// </summary>
        public static bool SupportsOAuth(this DestinationTypes input) {
            switch (input) {
                case DestinationTypes.GoogleDrive:
                case DestinationTypes.DropBox:
                case DestinationTypes.OneDrivePersonal:
                case DestinationTypes.OneDriveBusiness:
                case DestinationTypes.Box:
                case DestinationTypes.SharePointOnline:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Connectors a terminal lists for printing from: the types that support print, and the
        /// FTP, WebDAV and SharePoint Online storages that the terminal browses too.
        /// </summary>
        public static bool IsVisibleOnTerminal(this DestinationTypes input)
        {
            // For example SharePointOnline is visible although SupportsPrint returns false for it.
            return input.SupportsPrint() || input == DestinationTypes.Ftp || input == DestinationTypes.WebDAV || input == DestinationTypes.SharePointOnline;
        }

        /// <summary>
        /// Storages whose list items keep only an id: the item's title comes from its detail.
        /// </summary>
        public static bool RequiresTitleReload(this DestinationTypes input)
        {
            // Every OAuth type except DropBox is listed here.
            switch (input)
            {
                case DestinationTypes.GoogleDrive:
                case DestinationTypes.OneDrivePersonal:
                case DestinationTypes.OneDriveBusiness:
                case DestinationTypes.Box:
                case DestinationTypes.SharePointOnline:
                    return true;
            }
            return false;
        }
    }
}
