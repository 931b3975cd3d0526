/*
 * Checks that ScanFlowFullDto gives each flow its own default for a parameter, even when two flows
 * share one ScanParameter instance. It also checks that the shared entity's default is left
 * untouched.
 */
using System.Linq;
using Xunit;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Tests.Contracts
{
    public class ScanFlowFullDtoTests
    {
        [Fact]
        public void EachFlowShowsItsOwnDefaultOfASharedParameter()
        {
            // One parameter, as one database context loads it for every flow that uses it.
            var resolution = new ScanParameter { Id = 1, Key = "Resolution", DefaultValue = "300" };
            var draft = new ScanFlow { Id = 1, Name = "Draft" };
            draft.ScanParameters.Add(new ScanParameterConfiguration { Parameter = resolution, DefaultValue = "150" });
            var archive = new ScanFlow { Id = 2, Name = "Archive" };
            archive.ScanParameters.Add(new ScanParameterConfiguration { Parameter = resolution, DefaultValue = "600" });

            var flows = new[] { draft, archive }.Select(e => new ScanFlowFullDto(e)).ToList();

            Assert.Equal("150", flows[0].Parameters.Single().Parameter.DefaultValue);
            Assert.Equal("600", flows[1].Parameters.Single().Parameter.DefaultValue);
            // If the DTO wrote a flow's default into the shared entity, the second flow would
            // overwrite the first, and this value would no longer be "300".
            Assert.Equal("300", resolution.DefaultValue);
        }
    }
}
