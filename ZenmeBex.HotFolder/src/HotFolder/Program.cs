/*
 * Starts the process as a Windows service by handing ZenmeBexService to ServiceBase.Run, which
 * blocks until the service stops.
 */
using System.ServiceProcess;

namespace ZenmeBex.HotFolder
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new Service.ZenmeBexService());
        }
    }
} 
