/*
 * Gives Project entities the ActiveRepository behaviour unchanged, with no members of its own.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class ProjectRepository : ActiveRepository<Project>, IProjectRepository
    {
        public ProjectRepository(ZenmeBexDbContext context) : base(context)
        {
        }
    }
}
