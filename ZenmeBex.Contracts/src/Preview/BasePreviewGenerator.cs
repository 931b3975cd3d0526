/*
 * Base for preview generators. It holds the output folder and the high-resolution switch that
 * subclasses read.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Preview
{
    abstract class BasePreviewGenerator : IPreviewGenerator
    {
        public abstract Entities.Preview Generate(Job job, int page = 0);

        public string Output { get; set; }

        public bool HighResolution { get; set; }
    }
}
