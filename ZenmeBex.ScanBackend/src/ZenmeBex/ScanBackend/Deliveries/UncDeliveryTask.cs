/*
 * Bundles one delivery job for UncDeliveryQueue: the target folder path, the scan blocks to copy,
 * the folder settings, and a wait handle that the queue sets once the task ends, whether or not
 * delivery succeeded.
 */
using ZenmeBex.Contracts.Configuration;
using System.Collections.Generic;
using System.Threading;

namespace ZenmeBex.ScanBackend.Deliveries {
	public class UncDeliveryTask {
		public string Path { get; private set; }
		public IList<ScanBlock> Blocks { get; private set; }
		public FolderConfiguration Config { get; private set; }
		public EventWaitHandle Notifier { get; private set; }

		public UncDeliveryTask(string path, IList<ScanBlock> blocks, FolderConfiguration folderConf, EventWaitHandle notifier) {
			Path = path;
			Blocks = blocks;
			Config = folderConf;
			Notifier = notifier;
		}
	}
}
