namespace ZenmeBex.PrintingNode
{
    using System.ServiceProcess;

    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new PrintingNodeService()
            };

            // Blocks until every service has stopped. The process must be started by the Service
            // Control Manager.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
