/*
 * Runs the ZenmeBex.AddLPRPort program's non-public static Main twice through reflection.
 * WMI_STUB_FILE points at a temporary XML file, and the test reads that file's
 * Win32_TCPIPPrinterPort elements back after each run. The second run uses the same port name with
 * a new host and queue. It must still leave exactly one port element, now carrying the new values,
 * so Main has to update the existing port rather than add a second one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace ZenmeBex.Tests.AddLPRPort
{
    public class AddLPRPortTests
    {
        [Fact]
        public void MainCreatesTheLprPortThenUpdatesIt()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // The earlier value is kept so the finally block can put it back; otherwise later code
            // in the same process would still see the deleted temporary path.
            var previous = Environment.GetEnvironmentVariable("WMI_STUB_FILE");
            Environment.SetEnvironmentVariable("WMI_STUB_FILE", file);
            try
            {
                var main = Assembly.Load("ZenmeBex.AddLPRPort").GetType("ZenmeBex.AddLPRPort.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

                main.Invoke(null, new object[] { new[] { "ZenmeBexLPR", "10.0.0.1", "default" } });
                // Single throws unless exactly one port element exists, so this also checks that
                // the first run wrote one port.
                var created = XDocument.Load(file).Root.Elements("Win32_TCPIPPrinterPort").Single();
                Assert.Equal("10.0.0.1", (string) created.Attribute("HostAddress"));

                main.Invoke(null, new object[] { new[] { "ZenmeBexLPR", "10.0.0.2", "color" } });
                var port = XDocument.Load(file).Root.Elements("Win32_TCPIPPrinterPort").Single();
                Assert.Equal("ZenmeBexLPR", (string) port.Attribute("Name"));
                Assert.Equal("10.0.0.2", (string) port.Attribute("HostAddress"));
                Assert.Equal("color", (string) port.Attribute("Queue"));
                // Protocol and port number are not among the three arguments, so these two asserts
                // check values that Main sets by itself.
                Assert.Equal("2", (string) port.Attribute("Protocol"));
                Assert.Equal("515", (string) port.Attribute("PortNumber"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("WMI_STUB_FILE", previous);
                // File.Delete does not throw for a missing file in an existing folder, so cleanup
                // also works when Main never wrote the file.
                File.Delete(file);
            }
        }
    }
}
