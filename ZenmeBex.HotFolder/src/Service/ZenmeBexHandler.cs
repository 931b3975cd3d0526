/*
 * Passes each LPD print job that carries both a control file and a data file to the provider's
 * AcceptJob and returns the result; any other job gives false.
 */
using System;
using NLog;
using ZenmeBex.Lpd.Common;
using ZenmeBex.Lpd.Handler;

namespace ZenmeBex.Service
{
    internal class ZenmeBexHandler : HandlerInterface
    {
        // ReSharper disable once InconsistentNaming
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        // ReSharper disable once InconsistentNaming
        private readonly IServiceProvider _provider;

        public ZenmeBexHandler(IServiceProvider provider)
        {
            _provider = provider;
        }

        public bool Process(PrintJob printJob)
        {
            var success = false;
            if (printJob != null && printJob.ControlFile != null && printJob.DataFile != null)
            {
                success = _provider.AcceptJob(printJob);
                // The data file is deleted whether AcceptJob returned true or false.
                System.IO.File.Delete(printJob.DataFile.Filename);
            }

            return success;
        }
    }
}
