/*
 * Pairs a job id with the print options that DirectQueue groups and prints it by.
 */
namespace ZenmeBex.Web.Helpers
{
    public class JobPrintTask
    {
        public JobPrintTask(long id, Ipp.PrintOptions po)
        {
            Id = id;
            PrintOptions = po;
        }

        public long Id { get; set; }

        public Ipp.PrintOptions PrintOptions { get; set; }
    }
}
