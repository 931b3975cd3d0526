/*
 * Carries a user's project list, the selected project, the user id and the IsVersaLink flag for
 * the Terminal projects view; the constructor sets all four.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.Web.Areas.Terminal.Models
{
    public class ProjectsViewModel
    {
        public IList<Project> Projects { get; set; }

        public Project Selected { get; set; }

        public long UserId { get; set; }

        public bool IsVersaLink { get; set; }

        public ProjectsViewModel(List<Project> list, long userId, bool versalink, Project selected)
        {
            Projects = list;
            UserId = userId;
            IsVersaLink = versalink;
            Selected = selected;
        }
    }
}
