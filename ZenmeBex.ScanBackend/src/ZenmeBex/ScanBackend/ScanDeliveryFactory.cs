namespace ZenmeBex.ScanBackend
{
    using NLog;

    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Configuration;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.ScanBackend.Deliveries;

    /// <summary>
    /// Factory to generate the correct scan delivery with the provided descriptor and path.
    /// </summary>
    public class ScanDeliveryFactory
    {
        /// <summary>
        /// Creates a delivery method based on the destination of the flow.
        /// </summary>
        /// <param name="descriptor">The descriptor of the executed flow.</param>
        /// <param name="path">The full path to the file.</param>
        /// <param name="scan2OdRepo">The Scan2ZenmeBex repository.</param>
        /// <param name="node">The current cluster node.</param>
        /// <param name="config">The ZenmeBex config.</param>
        /// <returns>The configured delivery instance.</returns>
        public static BaseDelivery Create(Descriptor descriptor, string path, IScan2ZenmeBexRepository scan2OdRepo, ClusterNode node, Config config)
        {
            // Uses the flow's own destination; the other overload lets a caller pass a different
            // destination for the same descriptor.
            return Create(descriptor.Flow.Destination, descriptor, path, scan2OdRepo, node, config);
        }

        /// <summary>
        /// Creates a delivery method based on destination type.
        /// </summary>
        /// <param name="destination">The destination to deliver to.</param>
        /// <param name="descriptor">The descriptor of the executed flow.</param>
        /// <param name="path">The full path to the file.</param>
        /// <param name="scan2OdRepo">The Scan2ZenmeBex repository.</param>
        /// <param name="node">The current cluster node.</param>
        /// <param name="config">The ZenmeBex config.</param>
        /// <returns>The configured delivery instance.</returns>
        public static BaseDelivery Create(Destination destination, Descriptor descriptor, string path, IScan2ZenmeBexRepository scan2OdRepo, ClusterNode node, Config config)
        {
            BaseDelivery delivery;

            switch (destination.Type)
            {
                case DestinationTypes.File: delivery = new FolderDelivery(string.Empty); break;

                case DestinationTypes.Ftp: delivery = new FtpDelivery(); break;

                case DestinationTypes.GoogleDrive: delivery = new GoogleDriveDelivery(); break;

                case DestinationTypes.SharePoint: delivery = new SharePointDelivery(); break;

                case DestinationTypes.SharePointOnline: delivery = new SharePointOnlineDelivery(); break;

                case DestinationTypes.Email:
                    // E-mail delivery wraps a ZenmeBex delivery, so the file is stored by that
                    // inner delivery. The inner delivery needs its own User because the line after
                    // the switch sets User only on the outer EmailDelivery.
                    ZenmeBexDelivery od = new ZenmeBexDelivery(path, descriptor.Flow.Name, descriptor.Device.Name, scan2OdRepo, node);
                    od.User = descriptor.User;
                    delivery = new EmailDelivery(node, config, od);
                    break;

                case DestinationTypes.ZenmeBex:
                    delivery =
                        new ZenmeBexDelivery(path, descriptor.Flow.Name, descriptor.Device.Name, scan2OdRepo, node);
                    break;

                case DestinationTypes.Script: delivery = new ScriptDelivery(); break;

                case DestinationTypes.DropBox: delivery = new DropBoxDelivery(); break;

                case DestinationTypes.OneDrivePersonal: delivery = new OneDriveDelivery(false); break;

                case DestinationTypes.OneDriveBusiness: delivery = new OneDriveDelivery(true); break;

                // Box is the only cloud delivery given the node's IP.
                case DestinationTypes.Box :delivery= new BoxDelivery(node.Ip); break;

                // Any destination type not listed falls back to ZenmeBex delivery instead of
                // failing.
                default: delivery = new ZenmeBexDelivery(path, descriptor.Flow.Name, descriptor.Device.Name, scan2OdRepo, node); break;
            }

            LogManager.GetCurrentClassLogger().Trace("Using delivery {0} of type {1}", destination.Type, delivery.GetType().Name);

            // Set on every delivery after construction, so no case in the switch needs to assign
            // User or DeliveryId itself.
            delivery.User = descriptor.User;
            delivery.DeliveryId = destination.Id;

            return delivery;
        }
    }
}
