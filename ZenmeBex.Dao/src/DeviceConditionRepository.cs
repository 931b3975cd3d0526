/*
 * Provides the generic BaseRepository storage for DeviceCondition entities unchanged.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao {
	public class DeviceConditionRepository : BaseRepository<DeviceCondition>, IDeviceConditionRepository {
		public DeviceConditionRepository(ZenmeBexDbContext context) : base(context) {
		}
	}
}
