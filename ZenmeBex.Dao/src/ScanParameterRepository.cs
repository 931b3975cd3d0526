/*
 * Stores scan parameters and finds one by its key.
 */
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class ScanParameterRepository : BaseRepository<ScanParameter>, IScanParameterRepository
    {
        public ScanParameterRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public ScanParameter Get(string key)
        {
            // Returns null when no parameter has the key; when several do, it returns whichever
            // one the database yields first.
            return All().FirstOrDefault(e => e.Key == key);
        }
    }
}
