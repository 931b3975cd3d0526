/*
 * Delivers scans into ZenmeBex storage in two steps: for a recognized user, CanDeliver creates a
 * new directory under DestinationPath and saves a record naming it, and DoDelivery copies the
 * blocks into that directory and raises DoOnDelivery with its name. DoDelivery therefore relies on
 * a successful CanDeliver call on the same instance.
 */
using System.Collections.Generic;
using System.IO;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.ScanBackend.Deliveries
{
    /// <summary>
    /// Stores scan files in a new random directory under DestinationPath and records it in the
    /// Scan2ZenmeBex repository.
    /// </summary>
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
            if (!User.IsNullOrEmpty(User))
            {
                var di = FileUtils.CreateRandomDirectory(DestinationPath, 32);
                Result = new Scan2ZenmeBex
                {
                    User = User,
                    Device = DeviceName,
                    Flow = FlowName,
                    Path = di.Name,
                    Source = CurrentNode
                };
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
            foreach (var block in blocks)
            {
                // File.Copy is called without overwrite, so two blocks with the same Filename make
                // the second copy throw.
                File.Copy(block.FilePath, Path.Combine(DestinationPath, Result.Path, block.Filename));
                if (block.MetadataPath != null)
                {
                    File.Copy(block.MetadataPath, Path.Combine(DestinationPath, Result.Path, block.MetadataFilename));
                }
            }

            // The code passed on is the directory name, which EmailDelivery forwards in its
            // notification.
            DoOnDelivery?.Invoke(Result.Path);
        }
    }
}
