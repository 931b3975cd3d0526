/*
 * Preview contract: Generate builds a preview of one job page, with page defaulting to 0.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Preview
{
    public interface IPreviewGenerator
    {
        bool HighResolution { get; set; }

        string Output { get; set; }

        Entities.Preview Generate(Job job, int page = 0);
    }
}
