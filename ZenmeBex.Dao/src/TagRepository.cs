using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    /// <summary>
    /// TagRepository repository for tag entities.
    /// </summary>
    public class TagRepository : BaseRepository<Tag>, ITagRepository
    {
        /// <summary>
        /// Constructor of the TagRepository.
        /// Enables defere loading to get the navigation properties more easily to write the filter functions.
        /// </summary>
        /// <param name="context">Context to use</param>
        public TagRepository(ZenmeBexDbContext context) : base(context, true) { }
    }
}
