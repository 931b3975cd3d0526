/*
 * Operations a printing node runs against the cluster: register itself, refresh servers, register
 * and remove jobs, heartbeat, status.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Lpd.Common;

namespace ZenmeBex.PrintingNode.DataLoader
{
	public interface IDataProvider
	{
		ClusterNode InitNode(string hostname, string ip, int port);
		IList<ClusterNode> ReloadServers();
		bool RegisterJob(PrintJob printJob);
        IDictionary<long, string> RemoveJobs();
		void HeartBeat();
		bool CheckServerStatus();
    }
}
