/*
 * Stores scan blocks in a shared directory and records them in a repository for a recognized user.
 * CanDeliver must succeed first: it creates a random subdirectory under DestinationPath and saves
 * a Scan2ZenmeBex record that names it. DoDelivery copies each block file and metadata file into
 * that subdirectory, then passes the subdirectory name to the DoOnDelivery callback.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using System.Collections.Generic;
using System.IO;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class ZenmeBexDelivery : BaseDelivery
    {
        private IScan2ZenmeBexRepository Repo { get; set; }

        private string DestinationPath { get; set; }

        private Scan2ZenmeBex Result { get; set; }

        public string FlowName { get; set; }
        public string DeviceName { get; set; }
        public ClusterNode CurrentNode { get; set; }

        public ZenmeBexDelivery(string path, string flowName, string deviceName, IScan2ZenmeBexRepository repo, ClusterNode node)
        {
            DestinationPath = path;
            FlowName = flowName;
            DeviceName = deviceName;
            Repo = repo;
            CurrentNode = node;
        }

        public override bool CanDeliver()
        {
            var result = false;
            // Without a recognized user nothing is created and Result stays null, so DoDelivery
            // cannot run afterwards.
            if (!User.IsNullOrEmpty(User))
            {
                var dir = FileUtils.CreateRandomDirectory(DestinationPath);
                // Only the directory name is stored; DoDelivery rebuilds the full path by
                // combining it with DestinationPath.
                Result = new Scan2ZenmeBex()
                {
                    User = User, 
                    Device = DeviceName,
                    Flow = FlowName,
                    Path = dir.Name,
                    Source = CurrentNode
                };
                // we save it now so it won't be processed twice by different node
                Repo.Update(Result);
                result = true;
            }
            else
            {
                Log.Warn("User has not been recognized. Scan2ZenmeBex cannot be stored!");
            }
            return result;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            foreach(var block in blocks)
            {
                // File.Copy without overwrite throws if two blocks in one delivery share a
                // Filename.
                File.Copy(block.FilePath , Path.Combine(DestinationPath, Result.Path, block.Filename));
                if (block.MetadataPath != null)
                {
                    File.Copy(block.MetadataPath, Path.Combine(DestinationPath, Result.Path, block.MetadataFilename));
                }
            }
            // The callback is optional and receives only the subdirectory name, not the full path.
            if (DoOnDelivery != null)
            {
                DoOnDelivery(Result.Path);
            }
        }
    }
}
