/*
 * Gives the shared empty preview for any job. PreviewFactory uses it when no renderer applies.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Preview
{
    class EmptyPreviewGenerator : BasePreviewGenerator
    {
        public override Entities.Preview Generate(Job job, int page = 0)
        {
            return Entities.Preview.Empty;
        }
    }
}
