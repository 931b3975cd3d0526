/*
 * Runs the LPD daemon on a free loopback port with a default queue whose handler records every job
 * it is handed. Each test sends jobs over LPR and then takes the result from the handler's
 * blocking collection. Jobs added to a queue are also collected through the queue event. The
 * constructor sets the daemon's address before starting its thread and waits until the port
 * accepts connections. Dispose unsubscribes, stops the daemon and deletes the per-test temporary
 * directory.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Lpd;
using ZenmeBex.Lpd.Common;
using ZenmeBex.Lpd.Handler;
using ZenmeBex.Lpd.Queue;
using ZenmeBex.Lpd.Thread;
using ZenmeBex.Lpd.Util;

namespace ZenmeBex.Tests.Lpd
{
    /// <summary>
    /// The daemon set up as both services do it (a default queue, its monitor, the daemon on a
    /// port), with a handler that keeps what it is handed.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class LpdTests : IDisposable
    {
        private readonly Handler _handler = new Handler();
        /// <summary>
        /// Filled by OnAddJob from the queues' add event; Take blocks until a job has been queued.
        /// </summary>
        private readonly BlockingCollection<Tuple<string, QueuedPrintJobInfo>> _added = new BlockingCollection<Tuple<string, QueuedPrintJobInfo>>();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory under the
        /// temp path.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zb-lpd-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The port comes from binding port 0 on loopback, so the daemon gets a port the system
        /// reported as free.
        /// </summary>
        private readonly int _port = ServicesCollection.FreePort();

        public LpdTests()
        {
            Directory.CreateDirectory(_dir);
            var daemon = ZenmeBex.Lpd.Lpd.getInstance();
            // Set before the daemon thread starts, so the daemon binds this address and port.
            daemon.LpdConfig = new LpdConfiguration { Ip = "127.0.0.1", Port = _port };
            var queues = Queues.getInstance();
            // Queues is shared by the whole process, so Dispose removes this subscription again;
            // otherwise earlier test instances would keep collecting jobs.
            queues.addJobEvent += OnAddJob;
            queues.DefaultQueue = new PrintQueue("default", _handler);
            // The monitor of the default queue passes queued jobs on to the handler.
            new LpdThread(new QueueMonitor(queues.DefaultQueue)).start();
            new LpdThread(daemon).start();
            // Waits up to ten seconds for the port to accept connections, so no test connects
            // before the daemon listens.
            Assert.True(ServicesCollection.WaitFor(_port, true));
        }

        public void Dispose()
        {
            Queues.getInstance().addJobEvent -= OnAddJob;
            ZenmeBex.Lpd.Lpd.getInstance().Stop();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void AJobSentWithLprReachesTheHandlerWithItsControlAndDataFile()
        {
            var file = Path.Combine(_dir, "report.pdf");
            File.WriteAllText(file, "%PDF-1.4\n%report\n");

            // LprWrapper names queue "lp", which the daemon never set up.
            LprClient.Print(_port, "alice", "Report", file);

            var job = _handler.Next();
            Assert.Equal("alice", job.Owner);
            Assert.Equal("Report", job.Name);
            // The job keeps the queue name the client sent, but it is queued in "default" (checked
            // below).
            Assert.Equal("lp", job.Queue);
            Assert.Equal("127.0.0.1", job.SourceIp);
            Assert.Equal("Report", job.ControlFile.ControlFileCommands.FileName);
            Assert.Equal(job.ControlFile.ControlFileCommands.Host, job.ControlFile.HostName);
            Assert.Equal(Pdl.Pdf, job.DataFile.Pdl);
            // The handler read the data file before deleting it, so the contents come from its
            // dictionary.
            Assert.Equal("%PDF-1.4\n%report\n", _handler.Contents[job]);

            var added = _added.Take();
            Assert.Equal("default", added.Item1);
            Assert.Same(job, added.Item2.printJob);
            // The queue entry's id is the job number from the control file.
            Assert.Equal(job.ControlFile.JobNumber, added.Item2.Id);
        }

        [Theory]
        [InlineData("\u001b%-12345X@PJL JOB\r\n@PJL ENTER LANGUAGE=POSTSCRIPT\r\n%!PS\r\n", Pdl.Ps3)]
        [InlineData("\u001b%-12345X@PJL ENTER LANGUAGE = PCLXL\r\n) HP-PCL XL;", Pdl.Pclxl)]
        [InlineData("%!PS-Adobe-3.0\n", Pdl.Ps3)]
        [InlineData("\u001bE\u001b&l0O", Pdl.Pcl5)]
        [InlineData("PK\u0003\u0004xps", Pdl.Xps)]
        [InlineData("plain text\n", Pdl.Unknown)]
        public void TheDataFilesPrinterLanguageIsReadFromItsStart(string data, Pdl pdl)
        {
            using (var client = new TcpClient("127.0.0.1", _port))
            {
                var stream = LprClient.Open(client, "default");
                // Subcommand 2 sends the control file, then subcommand 3 the data file, as RFC
                // 1179 defines them.
                LprClient.File(stream, '\x02', "cfA007pc", LprClient.ControlFile("pc", "bob", "Job"));
                // ISO-8859-1 maps each character 0 to 255 to one byte, so escape and other control
                // bytes reach the daemon unchanged.
                LprClient.File(stream, '\x03', "dfA007pc", Encoding.GetEncoding("iso-8859-1").GetBytes(data));
            }

            Assert.Equal(pdl, _handler.Next().DataFile.Pdl);
        }

        [Fact]
        public void AnAbortedJobAndAJobWithoutControlFileAreNotHandedOn()
        {
            using (var client = new TcpClient("127.0.0.1", _port))
            {
                var stream = LprClient.Open(client, "default");
                // This connection sends only a data file.
                LprClient.File(stream, '\x03', "dfA001pc", Encoding.ASCII.GetBytes("no control file"));
            }
            using (var client = new TcpClient("127.0.0.1", _port))
            {
                var stream = LprClient.Open(client, "default");
                LprClient.File(stream, '\x02', "cfA002pc", LprClient.ControlFile("pc", "bob", "First"));
                LprClient.File(stream, '\x03', "dfA002pc", Encoding.ASCII.GetBytes("aborted"));
                // Subcommand 1 aborts the job, discarding the files received so far on this
                // connection.
                LprClient.Command(stream, "\x01\n");
                LprClient.File(stream, '\x02', "cfA003pc", LprClient.ControlFile("pc", "bob", "Second"));
                LprClient.File(stream, '\x03', "dfA003pc", Encoding.ASCII.GetBytes("kept"));
            }

            var job = _handler.Next();
            Assert.Equal("Second", job.Name);
            Assert.Equal("kept", _handler.Contents[job]);
            // No other job arrives within one second, so both the first job and the aborted one
            // were dropped.
            Assert.False(_handler.Jobs.TryTake(out job, 1000));
        }

        [Fact]
        public void ConfigUtilReadsTheSettingsAndWritesOneBack()
        {
            var config = new ConfigUtil();
            Assert.Equal("127.0.0.1", config.GetString("lpd.ip"));
            Assert.Equal(18515, config.GetInteger("lpd.port"));
            Assert.Equal(7, config.GetInteger("missing.port", 7));
            Assert.True(config.GetBoolean("missing.flag", true));
            Assert.False(config.GetBoolean("webdav.ssl", true));

            // A fresh random value makes the checked line unique to this run.
            var nodes = "https://" + Guid.NewGuid().ToString("N") + ":14266";
            ConfigUtil.Update("cluster.nodes.written", nodes);

            // Update writes the key into the running process's own configuration file.
            Assert.Contains($"<add key=\"cluster.nodes.written\" value=\"{nodes}\" />", File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
            Assert.Equal(18515, new ConfigUtil().GetInteger("lpd.port"));
        }

        private void OnAddJob(object sender, string queue, QueuedPrintJobInfo job)
        {
            _added.Add(Tuple.Create(queue, job));
        }

        /// <summary>
        /// Keeps the jobs it is handed and the contents of their data files.
        /// </summary>
        private sealed class Handler : HandlerInterface
        {
            public BlockingCollection<PrintJob> Jobs { get; } = new BlockingCollection<PrintJob>();

            public ConcurrentDictionary<PrintJob, string> Contents { get; } = new ConcurrentDictionary<PrintJob, string>();

            public bool Process(PrintJob printJob)
            {
                // The same single-byte encoding as the sender, so the compared text matches byte
                // for byte.
                Contents[printJob] = File.ReadAllText(printJob.DataFile.Filename, Encoding.GetEncoding("iso-8859-1"));
                File.Delete(printJob.DataFile.Filename);
                Jobs.Add(printJob);
                return true;
            }

            public PrintJob Next()
            {
                PrintJob job;
                // Fails the test with a message if nothing arrives within ten seconds.
                Assert.True(Jobs.TryTake(out job, 10000), "no job reached the handler");
                return job;
            }
        }
    }
}
