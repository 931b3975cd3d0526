/*
 * Tests the IPP layer without a network: writing and reading messages back, and building
 * PrinterCapabilities from hand-made printer attributes. The print tests use FakeIppPrinter. They
 * check which job attributes a Print-Job request carries and whether the document was rewritten
 * before it was sent. TestJobs provides the job files and is disposed with the class.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;

namespace ZenmeBex.Tests.Ipp
{
    public class IppMessageTests : IDisposable
    {
        private readonly TestJobs _jobs = new TestJobs();

        [Fact]
        public void AMessageReadsBackAsItWasWritten()
        {
            // The operation and request ids are arbitrary; the test only checks that both come
            // back unchanged.
            var ipp = new IppData { OperationId = 0x0b, RequestId = 7 };
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Charset, "attributes-charset", "utf-8");
            // job-name has an empty value and is missing from the expected list, so an attribute
            // with an empty value does not come back.
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NameWithoutLanguage, "job-name", "");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Keyword, "requested-attributes", "sides");
            // A second value under the same name joins the first attribute, so the read message
            // shows one requested-attributes entry with the values sides and copies.
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Keyword, "requested-attributes", "copies");
            ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Integer, "copies", "3");
            ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Boolean, "color-supported", "1");
            // Integer, boolean and range values are given as text and must read back in the same
            // text form: "3", "1" and "2-5".
            ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.RangeOfInteger, "page-ranges", "2-5");
            ipp.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "sides", "one-sided");

            // Request serialises the message to bytes and Parse reads those bytes back from a
            // stream.
            var read = IppHelper.Parse(new MemoryStream(ipp.Request()));

            Assert.Equal(0x0b, read.OperationId);
            Assert.Equal(7, read.RequestId);
            var expected = new[]
            {
                "Operation attributes-charset = utf-8",
                "Operation requested-attributes = sides,copies",
                "Job copies = 3",
                "Job color-supported = 1",
                "Job page-ranges = 2-5",
                "Printer sides = one-sided"
            };
            // The comparison is ordered, so groups and attributes must come back in the order they
            // were added.
            Assert.Equal(expected, read.Headers.Select(e => $"{e.Group} {e.Name} = {string.Join(",", e.Values)}"));
        }

        /// <summary>
        /// Copies 0 and NotSelected add nothing, so the first case sends no job attributes.
        /// Finishings None is sent as 3 and Staple as 4, and the attributes always come in the
        /// order sides, copies, print-color-mode, finishings.
        /// </summary>
        [Theory]
        [InlineData(0, SidesOption.NotSelected, ColorOption.NotSelected, FinishingOption.NotSelected, "")]
        [InlineData(2, SidesOption.OneSided, ColorOption.Monochrome, FinishingOption.None, "sides=one-sided;copies=2;print-color-mode=monochrome;finishings=3")]
        [InlineData(0, SidesOption.TwoSidedShortEdge, ColorOption.Color, FinishingOption.Staple, "sides=two-sided-short-edge;print-color-mode=color;finishings=4")]
        public async Task APrintJobCarriesOnlyTheChosenOptions(int copies, SidesOption sides, ColorOption color, FinishingOption finishings, string expected)
        {
            using (var printer = new FakeIppPrinter())
            {
                // Epson is used because, as OnlyDevicesThatNeedItGetTheJobChanged shows, this
                // vendor's documents are not rewritten.
                var copy = _jobs.Copy("%!PS\nshowpage\n", new TestPrinter(printer.Uri, Vendors.Epson), Pdl.Ps3);
                var options = new PrintOptions { Copies = copies, Sides = sides, Color = color, Finishings = finishings };

                // 42 is the job-id that FakeIppPrinter always answers.
                Assert.Equal("42", IppHelper.Print(copy, options, 1));

                var request = (await printer.Received).Item1;
                // Operation 2 is IPP Print-Job.
                Assert.Equal(2, request.OperationId);
                // The user name sent is the login credential that TestJobs gives the user, not the
                // person's name.
                Assert.Equal("jnovak", request.GetAttribute("requesting-user-name"));
                // Only the first value of each job attribute is compared.
                var jobAttributes = request.Headers.Where(e => e.Group == IppAttributeGroup.Job).Select(e => $"{e.Name}={e.Values[0]}");
                Assert.Equal(expected, string.Join(";", jobAttributes));
            }
        }

        /// <summary>
        /// The PJL header is rewritten only for the HP device with the changer on; Epson keeps its
        /// job unchanged even with the changer on.
        /// </summary>
        [Theory]
        [InlineData(Vendors.HewlettPackard, true, true)]
        [InlineData(Vendors.HewlettPackard, false, false)]
        [InlineData(Vendors.Epson, true, false)]
        public async Task OnlyDevicesThatNeedItGetTheJobChanged(Vendors vendor, bool enableChanger, bool changed)
        {
            using (var printer = new FakeIppPrinter())
            {
                // A universal exit language sequence, then a PJL header asking for one copy, then
                // PostScript.
                var job = TestJobs.Uel + "@PJL SET QTY=1\r\n@PJL ENTER LANGUAGE=POSTSCRIPT\r\n%!PS\nshowpage\n";
                var copy = _jobs.Copy(job, new TestPrinter(printer.Uri, vendor), Pdl.Ps3);

                IppHelper.Print(copy, new PrintOptions { Copies = 4 }, 1, enableChanger);

                // Latin-1 turns each byte into exactly one character, so the comparison is byte
                // for byte.
                var document = TestJobs.Latin1.GetString((await printer.Received).Item2);
                // With the change, Copies = 4 replaces QTY=1 with QTY=4 and leaves everything else
                // as it was.
                Assert.Equal(changed ? job.Replace("QTY=1", "QTY=4") : job, document);
            }
        }

        [Fact]
        public void APrinterWithoutPdlOverrideOffersNoChoices()
        {
            // "not-attempted" for pdl-override-supported wins over everything else the printer
            // lists.
            var data = new IppData();
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "pdl-override-supported", "not-attempted");
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Boolean, "color-supported", "1");
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "job-creation-attributes-supported", "sides");
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "sides-supported", "one-sided");
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "sides-supported", "two-sided-long-edge");

            var capabilities = new PrinterCapabilities(data);

            // Colour is still reported as a property of the printer, but no colour or sides choice
            // is offered even though sides is listed as a creation attribute.
            Assert.True(capabilities.IsColor);
            Assert.False(capabilities.CanModifyColor);
            Assert.False(capabilities.CanModifySides);
            Assert.Empty(capabilities.SideOptions);
        }

        [Fact]
        public void AdvertisedCreationAttributesDecideTheChoices()
        {
            // Duplicates and values the code does not map are dropped, and the first appearances
            // keep their order.
            var data = new IppData();
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "pdl-override-supported", "attempted");
            foreach (var feature in new[] { "copies", "sides", "finishings", "print-color-mode" })
            {
                data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "job-creation-attributes-supported", feature);
            }
            foreach (var side in new[] { "one-sided", "two-sided-long-edge", "two-sided-long-edge", "two-sided-sideways" })
            {
                // two-sided-long-edge is listed twice and two-sided-sideways is not a sides
                // option, which leaves OneSided and TwoSidedLongEdge.
                data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "sides-supported", side);
            }
            foreach (var finishing in new[] { "3", "4", "4", "11" })
            {
                // Finishing 4 is listed twice and 11 is not mapped, which leaves 3 (None) and 4
                // (Staple).
                data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Enum, "finishings-supported", finishing);
            }
            foreach (var mode in new[] { "auto", "monochrome", "color" })
            {
                // "auto" has no ColorOption, so only Monochrome and Color remain.
                data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "print-color-mode-supported", mode);
            }

            var capabilities = new PrinterCapabilities(data);

            Assert.True(capabilities.SupportsCopies);
            // number-up is missing from job-creation-attributes-supported, so it is not supported
            // even though copies is.
            Assert.False(capabilities.SupportsNumberUp);
            Assert.Equal(new[] { SidesOption.OneSided, SidesOption.TwoSidedLongEdge }, capabilities.SideOptions);
            Assert.Equal(new[] { FinishingOption.None, FinishingOption.Staple }, capabilities.FinishingOptions);
            Assert.Equal(new[] { ColorOption.Monochrome, ColorOption.Color }, capabilities.ColorOptions);
            Assert.True(capabilities.CanModifySides);
            Assert.False(capabilities.CanModifyFinishing);
        }

        [Fact]
        public void APrinterListingNoCreationAttributesGetsTheDefaults()
        {
            // Without job-creation-attributes-supported the capabilities fall back to their
            // defaults instead of offering nothing.
            var data = new IppData();
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Keyword, "pdl-override-supported", "attempted");
            data.AddAttribute(IppAttributeGroup.Printer, IppAttributeSyntax.Boolean, "color-supported", "1");

            var capabilities = new PrinterCapabilities(data);

            Assert.True(capabilities.SupportsCopies);
            // Three side options are offered although the printer lists no sides-supported values.
            Assert.Equal(3, capabilities.SideOptions.Count);
            // Only Monochrome is offered here even though color-supported is 1, and colour can
            // still be changed.
            Assert.Equal(new[] { ColorOption.Monochrome }, capabilities.ColorOptions);
            Assert.True(capabilities.CanModifyColor);
        }

        public void Dispose()
        {
            _jobs.Dispose();
        }
    }
}
