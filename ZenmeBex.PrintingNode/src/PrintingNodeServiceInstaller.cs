/*
 * Registers the printing node as a Windows service when the installer tool runs: one installer
 * sets the LocalSystem account with no user name or password, and the other names the service and
 * makes it start automatically.
 */
using System.ComponentModel;
using System.ServiceProcess;

namespace ZenmeBex.PrintingNode
{
    [RunInstaller(true)]
    public class PrintingNodeServiceInstaller : System.Configuration.Install.Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public PrintingNodeServiceInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            serviceProcessInstaller1 = new ServiceProcessInstaller();
            serviceInstaller1 = new ServiceInstaller();

            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;

            // The name PrintingNodeService gives itself.
            serviceInstaller1.ServiceName = "Service1";
            serviceInstaller1.StartType = ServiceStartMode.Automatic;

            Installers.AddRange(new System.Configuration.Install.Installer[] { serviceProcessInstaller1, serviceInstaller1 });
        }
    }
}
