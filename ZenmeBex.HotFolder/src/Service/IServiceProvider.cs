/*
 * Declares what a service provider must offer: loading and scanning hot folders, accepting print
 * jobs, automatic reports, scheduling and device monitoring.
 */
using System.Collections.Generic;

namespace ZenmeBex.Service
{
    using Lpd.Common;

    public interface IServiceProvider
    {
        IList<string> LoadHotFolders();
        void StartHotFolderScan(string flow, string file, string name);
        bool AcceptJob(PrintJob job);
        void GenerateAutomaticReports();
        void StartScheduler();
        void StartDeviceMonitoring();
    }
}
