/*
 * SNMP configurations through the generic base repository, adding no members.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface ISnmpConfigRepository : IBaseRepository<SnmpConfig>
    {
    }
}
