using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// One folder of a user's print jobs as the panels list it: a job state or a connector.
    /// </summary>
    public class PrintDirectory
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public JobState State { get; set; }

        public int Count { get; set; }
    }
}
