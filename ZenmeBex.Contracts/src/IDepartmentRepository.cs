/*
 * Departments with active-flag lookups, also listed with a count for each.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IDepartmentRepository : IActiveRepository<Department>
    {
        IList<DepartmentWithCount> AllWithCount();
    }
}
