/*
 * Runs real jobs and capability queries against a local CUPS server, not a fake printer. Each test
 * writes its job through TestJobs and sends it to the zbtest queue or to a queue name that does
 * not exist. The TestJobs temporary files are removed when the class is disposed.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ipp;

namespace ZenmeBex.Tests.Ipp
{
    /// <summary>
    /// Needs CUPS on this machine with the raw queue "zbtest" (the CI creates it, see .ci/run).
    /// </summary>
    public class IppJobTests : IDisposable
    {
        private const string Queue = "http://127.0.0.1:631/printers/zbtest";

        private readonly TestJobs _jobs = new TestJobs();

        [Fact]
        public void PrintsAJobAndReadsItsState()
        {
            // A minimal PostScript job that sets simplex and ejects one blank page.
            var copy = _jobs.Copy("%!PS-Adobe-3.0\n<< /Duplex false >> setpagedevice\nshowpage\n", new TestPrinter(Queue), Pdl.Ps3);

            // Print returns the job id given by CUPS; the test keeps it as the copy's Name so
            // JobInfo can find the job afterwards.
            copy.Name = IppHelper.Print(copy, new PrintOptions { Copies = 2, Sides = SidesOption.TwoSidedLongEdge }, 1);

            Assert.NotNull(copy.Name);
            var state = CopyState.Printing;
            // Polls at most 40 times at 250 ms, about ten seconds, and stops as soon as the state
            // leaves Printing.
            for (var i = 0; i < 40 && state == CopyState.Printing; i++)
            {
                Thread.Sleep(250);
                var header = IppHelper.JobInfo(copy)?.Headers.FirstOrDefault(e => e.Name == "job-state");
                // A missing job-state attribute, or a missing answer, counts as still printing, so
                // polling goes on.
                state = header == null ? CopyState.Printing : CopyStateHelper.ParseIpp(header.Values[0]);
            }
            Assert.Equal(CopyState.Printed, state);
        }

        [Fact]
        public void ReadsThePrinterCapabilities()
        {
            var capabilities = IppHelper.PrinterCapabilities(new TestPrinter(Queue));

            // The capability values expected here depend on how the zbtest queue is set up on the
            // machine.
            Assert.Equal("Local Raw Printer", capabilities.Name);
            Assert.True(capabilities.SupportsPdlOverride);
            Assert.True(capabilities.SupportsCopies);
            Assert.True(capabilities.SupportsRange);
        }

        [Fact]
        public void AJobRefusedByThePrinterGetsNoJobId()
        {
            var copy = _jobs.Copy("%!PS\nshowpage\n", new TestPrinter("http://127.0.0.1:631/printers/zbtest-missing"), Pdl.Ps3);

            // The queue name does not exist, so CUPS refuses the job and Print returns null
            // instead of a job id.
            Assert.Null(IppHelper.Print(copy, null, 1, false));
        }

        public void Dispose()
        {
            _jobs.Dispose();
        }
    }
}
