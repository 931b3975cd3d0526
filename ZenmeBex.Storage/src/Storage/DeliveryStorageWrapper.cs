/*
 * Adapts an IStorage backend to the BaseDelivery interface by forwarding each delivery call to the
 * wrapped storage. Connection checks, preparation, reset and the connection string all go straight
 * to it. DoDelivery uploads every scan block's file and, when present, its metadata file.
 */
using System.Collections.Generic;
using Microsoft.Graph;
using Microsoft.SharePoint.Client;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend;
using ZenmeBex.ScanBackend.Deliveries;

namespace ZenmeBex.Storage
{
    public class DeliveryStorageWrapper : BaseDelivery
    {
        public IStorage Storage { get; private set; }

        public DeliveryStorageWrapper(IStorage storage)
        {
            Storage = storage;
        }

        public override bool CanDeliver()
        {
            return Storage.CanConnect();
        }

        public override bool CreateDelivery()
        {
            return Storage.PrepareConnection();
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            foreach (var block in blocks)
            {
                // The block's Filename is replaced by whatever name the storage returns, so later
                // readers of the block see the stored name rather than the local one.
                block.Filename = Storage.UploadFile(block.FilePath, block.Filename, block.Metadata);
                if (block.MetadataPath != null)
                    Storage.UploadFile(block.MetadataPath, block.MetadataFilename, block.Metadata);
            }
        }

        public override void Reset(string configuration)
        {
            Storage.Reset(configuration);
        }

        public override string ConnectionString
        {
            get
            {
                return Storage.ConnectionString;
            }
            set
            {
                // Setting the connection string does not store it here; it resets the storage with
                // the new configuration.
                Storage.Reset(value);
            }
        }

        public override string ToString()
        {
            return Storage.ToString();
        }
    }
}
