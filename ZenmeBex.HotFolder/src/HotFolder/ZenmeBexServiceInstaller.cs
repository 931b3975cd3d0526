/*
 * Registers the service with Windows at install time. The RunInstaller attribute lets the
 * installer tool find this class, which adds a process installer running as LocalSystem and a
 * service installer named "ZenmeBex Service" that starts automatically.
 */
using System.ComponentModel;
using System.ServiceProcess;

namespace ZenmeBex.HotFolder
{
    [RunInstaller(true)]
    public class ZenmeBexServiceInstaller : System.Configuration.Install.Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ZenmeBexServiceInstaller()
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

            serviceInstaller1.ServiceName = "ZenmeBex Service";
            serviceInstaller1.StartType = ServiceStartMode.Automatic;

            Installers.AddRange(new System.Configuration.Install.Installer[] { serviceProcessInstaller1, serviceInstaller1 });
        }
    }
} 
