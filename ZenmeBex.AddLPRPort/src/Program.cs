using System;
using System.Management;

namespace ZenmeBex.AddLPRPort
{
    class Program
    {
        static void Main(string[] args)
        {
            // Get the WMI class
            var wmiNamespace = new ManagementClass("Win32_TCPIPPrinterPort");

            // Create a new instance of our target object
            var newPort = wmiNamespace.CreateInstance();

            // Set out object props
            newPort["Name"] = args[0];
            newPort["HostAddress"] = args[1];
            newPort["PortNumber"] = 515;
            // Protocol 2 selects LPR rather than raw printing; PortNumber 515 is the standard LPR
            // port, so the two values must change together.
            newPort["Protocol"] = 2;
            newPort["SNMPCommunity"] = "public";
            newPort["SNMPEnabled"] = false;
            newPort["SNMPDevIndex"] = 1;
            // Queue is the LPR queue name on the host and is only used when Protocol is 2.
            newPort["Queue"] = args[2];

            // Create out option set and instruct WMI to create our new LPR port, or update it if it already exists
            var options = new PutOptions();
            // UpdateOrCreate lets the tool be rerun with the same port name to overwrite settings
            // instead of failing.
            options.Type = PutType.UpdateOrCreate;

            // Apply our configuration
            newPort.Put(options);
        }
    }
}
