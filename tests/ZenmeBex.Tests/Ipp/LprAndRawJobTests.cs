/*
 * Sends jobs over LPR and raw port 9100 to a PrinterSink on loopback and compares what arrives.
 * For LPR it checks the order of commands, the control file lines and the data file. For the raw
 * port it checks that the bytes arrive unchanged or, with the changer on, rewritten to match the
 * options.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Text;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;

namespace ZenmeBex.Tests.Ipp
{
    public class LprAndRawJobTests : IDisposable
    {
        private readonly TestJobs _jobs = new TestJobs();

        private static Device Printer()
        {
            // Only the IP address and vendor are set; each test passes the sink's port to the
            // print call.
            return new Device { Ip = "127.0.0.1", Vendor = Vendors.Lexmark };
        }

        [Fact]
        public async Task PrintsAJobOverLpr()
        {
            var copy = _jobs.Copy("\u001bE\u001b&l26AHello\f\u001bE", Printer(), Pdl.Pcl5);
            using (var sink = PrinterSink.ForLpr())
            {
                // The last argument sends the job to the sink's port rather than the standard LPR
                // port.
                LprWrapper.Print(copy, null, true, sink.Port);

                var parts = await sink.Lpr;
                // The first command asks to receive a job for the queue "lp".
                Assert.Equal("\u0002lp", parts[0].Command);
                var control = Encoding.ASCII.GetString(parts[1].Data).TrimEnd('\0').Split('\n');
                // The receive-control-file command gives the byte count without the closing zero
                // byte, which the sink reads along with the data; hence Length - 1.
                Assert.StartsWith("\u0002" + (parts[1].Data.Length - 1) + " cfA", parts[1].Command);
                Assert.Contains("Pjnovak", control);
                // The control file names the user by login (P line) and the job by title (J line).
                Assert.Contains("JReport", control);
                var dataName = parts[2].Command.Split(' ')[1];
                // The l line has to name the data file that the third command announced.
                Assert.Contains("l" + dataName, control);
                // The data file arrives byte for byte, followed by the zero byte that closes it.
                Assert.Equal(File.ReadAllBytes(copy.Job.DataFile).Concat(new byte[] { 0 }), parts[2].Data);
            }
        }

        [Fact]
        public async Task PrintsAJobRawToPort9100()
        {
            var copy = _jobs.Copy("\u001bE\u001b&l26AHello\f\u001bE", Printer(), Pdl.Pcl5);
            using (var sink = PrinterSink.ForRaw())
            {
                JetDirect.Print(copy, new PrintOptions(), true, sink.Port);

                // Empty options leave nothing to change, so the bytes arriving on the raw port
                // equal the job file.
                Assert.Equal(File.ReadAllBytes(copy.Job.DataFile), await sink.Raw);
            }
        }

        [Fact]
        public void LprFailsWhenTheDaemonRefusesTheQueue()
        {
            var copy = _jobs.Copy("\u001bEHello\f", Printer(), Pdl.Pcl5);
            // The sink answers the first command with 1 instead of 0, and Print has to raise an
            // IOException for that refusal.
            using (var sink = PrinterSink.ForLpr(1))
            {
                Assert.Throws<IOException>(() => LprWrapper.Print(copy, null, true, sink.Port));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task OptionsReachARawPrinterInsideTheJobWhenTheChangerIsOn(bool enableChanger)
        {
            var job = TestJobs.Uel + "@PJL JOB\r\n@PJL SET QTY=1\r\n@PJL ENTER LANGUAGE=PCL\r\n\u001bE\u001b&l0SHello\f" + TestJobs.Uel;
            var copy = _jobs.Copy(job, Printer(), Pdl.Pcl5);
            using (var sink = PrinterSink.ForRaw())
            {
                JetDirect.Print(copy, new PrintOptions { Copies = 3, Sides = SidesOption.TwoSidedShortEdge }, enableChanger, sink.Port);

                // With the changer on, QTY becomes 3, DUPLEX=ON and BINDING=SHORTEDGE are added
                // before ENTER, and the PCL simplex setting &l0S becomes &l2S. With it off, the
                // job arrives unchanged.
                var expected = !enableChanger ? job : TestJobs.Uel + "@PJL JOB\r\n@PJL SET QTY=3\r\n@PJL SET DUPLEX=ON\r\n@PJL SET BINDING=SHORTEDGE\r\n@PJL ENTER LANGUAGE=PCL\r\n\u001bE\u001b&l2SHello\f" + TestJobs.Uel;
                Assert.Equal(expected, TestJobs.Latin1.GetString(await sink.Raw));
            }
        }

        public void Dispose()
        {
            _jobs.Dispose();
        }
    }
}
