/*
 * Wraps an automatic report for display. The constructor copies the report's own fields onto this
 * derived instance, then turns each positive ID in the report's filter into a readable name
 * through the data loader, which fills User, Department, Device and Project.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Models
{
    public class AutoReportViewModel : AutomaticReport
    {
        public string User { get; set; }
        public string Department { get; set; }
        public string Device { get; set; }
        public string Project { get; set; }

        public AutoReportViewModel(AutomaticReport ar, DataLoader dl)
        {
            Id = ar.Id;
            Name = ar.Name;
            Destination = ar.Destination;
            Subject = ar.Subject;
            Body = ar.Body;
            Filter = ar.Filter;
            Start = ar.Start;
            Language = ar.Language;

            // With no filter, or with an ID of zero or below, the matching name stays null; for
            // example, DepartmentId 0 and UserId 5 fill only User.
            if (Filter != null)
            {
                if (Filter.DepartmentId > 0)
                {
                    Department = dl.Name(typeof(Department), Filter.DepartmentId);
                }

                if (Filter.UserId > 0)
                {
                    User = dl.Name(typeof(User), Filter.UserId);
                }

                if (Filter.DeviceId > 0)
                {
                    Device = dl.Name(typeof(Device), Filter.DeviceId);
                }

                if (Filter.ProjectId > 0)
                {
                    Project = dl.Name(typeof(Project), Filter.ProjectId);
                }
            }
        }
    }
}
