/*
 * Builds the delivery object for a destination type. Storage-backed types get a storage object
 * wrapped in a DeliveryStorageWrapper, while e-mail, ZenmeBex and script types get their own
 * delivery classes. The first overload takes the destination from the descriptor's flow. The
 * second accepts any destination and uses the descriptor only for the user, flow and device names.
 */
using System;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend.Deliveries;
using ZenmeBex.Storage;

namespace ZenmeBex.ScanBackend
{
    public class ScanDeliveryFactory
    {
        public static BaseDelivery Create(Descriptor descriptor, string path, IScan2ZenmeBexRepository scan2OdRepo, ClusterNode node, Config config)
        {
            return Create(descriptor.Flow.Destination, descriptor, path, scan2OdRepo, node, config);
        }

        /// <summary>
        /// path is the ZenmeBex storage root given to every ZenmeBexDelivery created here,
        /// including the e-mail fallback; scan2OdRepo and node are passed along with it.
        /// </summary>
        public static BaseDelivery Create(Destination destination, Descriptor descriptor, string path,
            IScan2ZenmeBexRepository scan2OdRepo, ClusterNode node, Config config)
        {
            BaseDelivery result;

            // storage stays null for every type outside the first switch, which sends those types
            // to the second switch.
            BaseStorage storage = null;
            switch (destination.Type)
            {
                case DestinationTypes.Box:
                    // Box is the only storage built from the node IP instead of the destination's
                    // connection string.
                    storage = new BoxStorage(node.Ip, destination, descriptor.User);
                    break;
                case DestinationTypes.DropBox:
                    storage = new DropBoxStorage(destination.ConnectionString, descriptor.User);
                    break;
                case DestinationTypes.Folder:
                    storage = new FolderStorage(destination.ConnectionString, descriptor.User);
                    break;
                case DestinationTypes.Ftp:
                    storage = new FtpStorage(destination.ConnectionString, descriptor.User);
                    break;
                case DestinationTypes.GoogleDrive:
                    storage = new GoogleDriveStorage(destination.ConnectionString, descriptor.User);
                    break;
                case DestinationTypes.OneDrivePersonal:
                    // The third argument is the only difference between the personal and business
                    // OneDrive storages.
                    storage = new OneDriveStorage(destination.ConnectionString, descriptor.User, false);
                    break;
                case DestinationTypes.OneDriveBusiness:
                    storage = new OneDriveStorage(destination.ConnectionString, descriptor.User, true);
                    break;
                case DestinationTypes.SharePoint:
                    storage = new SharePointStorage(destination.ConnectionString, descriptor.User);
                    break;
                case DestinationTypes.SharePointOnline:
                    storage = new SharePointOnlineStorage(destination.ConnectionString, descriptor.User, false);
                    break;
                case DestinationTypes.WebDAV:
                    storage = new WebDAVStorage(destination.ConnectionString, descriptor.User);
                    break;
            }

            if (storage != null)
            {
                // The user reaches the storage through its constructor; on this path the wrapper's
                // User is not assigned and no trace is written.
                result = new DeliveryStorageWrapper(storage);
            }
            else
            {
                switch (destination.Type)
                {
                    case DestinationTypes.Email:
                        // The e-mail delivery keeps a ZenmeBex delivery as a fallback for
                        // attachments over the size limit, so it needs its own User.
                        var secondDelivery = new ZenmeBexDelivery(path, descriptor.Flow.Name, descriptor.Device.Name, scan2OdRepo, node);
                        secondDelivery.User = descriptor.User;
                        result = new EmailDelivery(node, config, secondDelivery);
                        break;
                    case DestinationTypes.ZenmeBex:
                        result = new ZenmeBexDelivery(path, descriptor.Flow.Name, descriptor.Device.Name, scan2OdRepo, node);
                        break;
                    case DestinationTypes.Script:
                        result = new ScriptDelivery();
                        break;
                    // Any unrecognized destination type falls back to storing the scan in
                    // ZenmeBex.
                    default:
                        result = new ZenmeBexDelivery(path, descriptor.Flow.Name, descriptor.Device.Name, scan2OdRepo, node);
                        break;
                }

                LogManager.GetCurrentClassLogger().Trace("Using delivery {0} of type {1}", 
                    destination.Type,
                    result.GetType().Name);
                // The user is assigned after construction, so the constructors above run without
                // one; CanDeliver and the delivery methods read it later.
                result.User = descriptor.User;
            }

            return result;
        }

    }
}
